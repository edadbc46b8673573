// Stand-in for UnityEngine.UI's Image: a sprite with a colour and a fill amount (0..1, clamped).
// Nothing is drawn; EngineHost.Screen lists the sprite's name.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

        /// <summary>
        /// Sizes the RectTransform to the sprite's pixel rect. Named blank sprites have an empty rect:
        /// then (and without a sprite or a RectTransform) the size is left as it is.
        /// </summary>
        public override void SetNativeSize()
        {
            if (m_Sprite == null) return;
            RectTransform rt = rectTransform;
            Rect r = m_Sprite.rect;
            if (rt != null && r.width > 0f && r.height > 0f) rt.sizeDelta = new Vector2(r.width, r.height);
        }
    }
}
