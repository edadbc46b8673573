// Stand-in for UnityEngine.UI's Image: a sprite with a colour and a fill amount (0..1, clamped).
// Nothing is drawn; EngineHost.Screen lists the sprite's name.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1f;
        public bool preserveAspect;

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
        /// Sizes the RectTransform to the sprite's pixel size. The stand-in's sprites are named blanks,
        /// so this sets what the sprite knows (see ImageSize) and leaves the size alone without a sprite.
        /// </summary>
        public override void SetNativeSize()
        {
            if (m_Sprite == null) return;
            RectTransform rt = rectTransform;
            Vector2 size;
            if (rt != null && ImageSize.TryGet(m_Sprite, out size)) rt.sizeDelta = size;
        }
    }
}
