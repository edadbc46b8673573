// Stand-in for UnityEngine.UI's GridLayoutGroup: cell size and spacing are state that the code
// reads to size its containers; children are not laid out (nothing is drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class GridLayoutGroup : UIBehaviour
    {

        public Vector2 cellSize = new Vector2(100f, 100f);
        public Vector2 spacing = Vector2.zero;
    }
}
