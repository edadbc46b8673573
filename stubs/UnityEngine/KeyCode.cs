// Stand-in for UnityEngine's KeyCode: the key identifiers the code and the host use.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27, L = 108
    }
}
