// Stand-in for UnityEngine's KeyCode: the key identifiers the code and the host use.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Escape = 27, A = 97, B = 98, G = 103, L = 108, R = 114, X = 120, Y = 121
    }
}
