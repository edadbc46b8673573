// Stand-in for UnityEngine's Font asset (a named placeholder; no glyphs) and the TextAnchor enum
// used by UI.Text.alignment.
namespace UnityEngine
{
    public class Font : Object
    {
        public Font() { }
    }

    public enum TextAnchor
    {
        UpperLeft, UpperCenter, UpperRight,
        MiddleLeft, MiddleCenter, MiddleRight,
        LowerLeft, LowerCenter, LowerRight
    }
}
