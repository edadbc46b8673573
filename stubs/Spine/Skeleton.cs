// Stand-in for Spine's Skeleton and Bone: the bones in their setup pose (offsets from the skeleton
// data, no animated motion) and a tint colour. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Skeleton
    {
        private readonly SkeletonData data;
        private readonly List<Bone> bones = new List<Bone>();
        public float R = 1f, G = 1f, B = 1f, A = 1f;

        public Skeleton(SkeletonData data)
        {
            this.data = data;
            if (data == null) return;
            Dictionary<BoneData, Bone> made = new Dictionary<BoneData, Bone>();
            foreach (BoneData bd in data.bones)
            {
                Bone parent = null;
                if (bd.Parent != null) made.TryGetValue(bd.Parent, out parent);
                Bone b = new Bone(bd, this, parent);
                made[bd] = b;
                bones.Add(b);
            }
        }

        public SkeletonData Data { get { return data; } }

        /// <summary>The bone with that name, or null.</summary>
        public Bone FindBone(string boneName)
        {
            for (int i = 0; i < bones.Count; i++)
                if (bones[i].Data.Name == boneName) return bones[i];
            return null;
        }

        public void SetColor(Color color)
        {
            R = color.r; G = color.g; B = color.b; A = color.a;
        }

        /// <summary>Puts the bones back to their setup offsets (they never move here).</summary>
        public void SetToSetupPose()
        {
            for (int i = 0; i < bones.Count; i++) bones[i].SetToSetupPose();
        }
    }

    public class Bone
    {
        private readonly BoneData data;
        private readonly Skeleton skeleton;
        private readonly Bone parent;
        public float x, y, rotation;

        internal Bone(BoneData data, Skeleton skeleton, Bone parent)
        {
            this.data = data;
            this.skeleton = skeleton;
            this.parent = parent;
            SetToSetupPose();
        }

        public BoneData Data { get { return data; } }

        public void SetToSetupPose() { x = data.X; y = data.Y; rotation = data.Rotation; }

        /// <summary>The bone's offset from the skeleton's origin (its own and its parents' offsets summed).</summary>
        public float WorldX { get { return x + (parent != null ? parent.WorldX : 0f); } }
        public float WorldY { get { return y + (parent != null ? parent.WorldY : 0f); } }
        public float WorldRotation { get { return rotation + (parent != null ? parent.WorldRotation : 0f); } }

        /// <summary>
        /// The bone's point in world space for a skeleton drawn at this transform: the offset scaled
        /// by the transform's scale down the hierarchy (so a mirrored unit, localScale.x = -1, mirrors
        /// its bone), then added to the transform's position. Rotation of the transform is ignored.
        /// </summary>
        public Vector3 GetWorldPosition(Transform parentTransform)
        {
            Vector3 s = parentTransform.lossyScale;
            Vector3 p = parentTransform.position;
            return new Vector3(p.x + WorldX * s.x, p.y + WorldY * s.y, p.z);
        }

        /// <summary>The bone's rotation in skeleton space (about z).</summary>
        public Quaternion GetQuaternion()
        {
            float r = WorldRotation;
            if (r == 0f) return Quaternion.identity;
            return Quaternion.Euler(0f, 0f, r);
        }
    }
}
