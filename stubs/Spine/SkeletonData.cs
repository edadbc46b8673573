// Stand-in for Spine's skeleton data: the bones (setup offsets only), the event names and the
// animations (name, duration, timed events) that a SkeletonDataAsset reads from its JSON.
// No meshes, slots, skins or curves are kept: nothing is drawn here.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class SkeletonData
    {
        public string Name;
        internal readonly List<BoneData> bones = new List<BoneData>();
        internal readonly List<EventData> events = new List<EventData>();
        internal readonly List<Animation> animations = new List<Animation>();

        public BoneData FindBone(string boneName)
        {
            for (int i = 0; i < bones.Count; i++)
                if (bones[i].Name == boneName) return bones[i];
            return null;
        }

        public EventData FindEvent(string eventName)
        {
            for (int i = 0; i < events.Count; i++)
                if (events[i].Name == eventName) return events[i];
            return null;
        }

        public Animation FindAnimation(string animationName)
        {
            for (int i = 0; i < animations.Count; i++)
                if (animations[i].Name == animationName) return animations[i];
            return null;
        }

        /// <summary>The event with this name, declared on first use.</summary>
        public EventData GetOrAddEvent(string eventName)
        {
            EventData e = FindEvent(eventName);
            if (e == null)
            {
                e = new EventData(eventName);
                events.Add(e);
            }
            return e;
        }

        /// <summary>Adds (or replaces) an animation of the given length; add its events with AddEvent.</summary>
        public Animation AddAnimation(string animationName, float duration)
        {
            Animation old = FindAnimation(animationName);
            if (old != null) animations.Remove(old);
            Animation a = new Animation(animationName, duration, this);
            animations.Add(a);
            return a;
        }
    }

    public class BoneData
    {
        public readonly string Name;
        public readonly float X, Y, Rotation;
        public readonly BoneData Parent;

        internal BoneData(string name, float x, float y, float rotation, BoneData parent)
        {
            Name = name; X = x; Y = y; Rotation = rotation; Parent = parent;
        }
    }

    /// <summary>An event name; the game reads it both as <c>Name</c> and as the lower-case <c>name</c>.</summary>
    public class EventData
    {
        public readonly string name;
        public string Name { get { return name; } }

        public EventData(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            this.name = name;
        }

        public override string ToString() { return name; }
    }

    public class Animation
    {
        private readonly string name;
        private float duration;
        private readonly SkeletonData owner;
        // (time, event) sorted by time, stable for equal times.
        internal readonly List<KeyValuePair<float, EventData>> timeline = new List<KeyValuePair<float, EventData>>();

        internal Animation(string name, float duration, SkeletonData owner)
        {
            this.name = name;
            this.duration = Math.Max(0f, duration);
            this.owner = owner;
        }

        public string Name { get { return name; } }

        /// <summary>Length in seconds of one play of the animation.</summary>
        public float Duration { get { return duration; } set { duration = Math.Max(0f, value); } }

        /// <summary>Adds a timed event (declaring its name in the skeleton data); returns this animation.</summary>
        public Animation AddEvent(string eventName, float time)
        {
            EventData data = owner != null ? owner.GetOrAddEvent(eventName) : new EventData(eventName);
            int i = timeline.Count;
            while (i > 0 && timeline[i - 1].Key > time) i--;
            timeline.Insert(i, new KeyValuePair<float, EventData>(time, data));
            return this;
        }

        public override string ToString() { return name; }
    }
}
