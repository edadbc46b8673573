// Stand-in for Spine.Unity's SkeletonRenderer: holds the skeleton data asset and the Skeleton built
// from it. Nothing is drawn. The skeleton is built in Awake, on Initialize(true), or on first use when
// the asset was assigned after Awake (as scene code that adds the component first may do).
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;

        private Skeleton skeletonObj;
        // True once a skeleton was built from an assigned asset.
        private bool valid;

        public Skeleton skeleton
        {
            get { EnsureInitialized(); return skeletonObj; }
        }


        protected void EnsureInitialized()
        {
            if (!valid && (skeletonObj == null || skeletonDataAsset != null)) Initialize(false);
        }

        /// <summary>Builds the skeleton from skeletonDataAsset (again when overwrite is true).</summary>
        public virtual void Initialize(bool overwrite)
        {
            if (valid && !overwrite) return;
            SkeletonData data = skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(false) : null;
            skeletonObj = new Skeleton(data);
            valid = data != null;
            OnInitialized(data);
        }

        protected virtual void OnInitialized(SkeletonData data) { }

        protected virtual void Awake()
        {
            Initialize(false);
        }
    }
}
