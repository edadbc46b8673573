// Stand-in for TMPro's TMP_Text / TextMeshProUGUI: a UI label with text, colour (from Graphic) and
// font size. The game destroys these and puts a UI.Text in their place at run time; until then the
// text is state that EngineHost.Screen shows (tags stripped there).
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] private string m_text = "";
        [SerializeField] private float m_fontSize = 36f;

        public virtual string text
        {
            get { return m_text; }
            set { m_text = value ?? ""; }
        }

        public float fontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
