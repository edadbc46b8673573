// Stand-in engine plumbing (no Unity counterpart): a resource type that reads its own JSON text when
// Resources.Load creates it (e.g. a skeleton data asset), instead of having its fields filled.
namespace UnityEngine
{
    internal interface IJsonResource
    {
        void LoadJson(string json);
    }
}
