// Stand-in for DG.Tweening.Plugins.Options: the options a text tween carries (rich text, scramble).
namespace DG.Tweening.Plugins.Options
{
    public struct StringOptions
    {
    }
}
