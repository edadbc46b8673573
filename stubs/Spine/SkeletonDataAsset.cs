// Stand-in for Spine.Unity's SkeletonDataAsset: a skeleton data asset read from Spine-format JSON.
// Read are: "bones" [{ "name", "parent", "x", "y", "rotation" }] (x/y multiplied by `scale`, default 1,
// i.e. world units), "events" { name: {...} } and "animations" { name: { "events": [{ "time", "name" }],
// other timelines } }. An animation's duration is its "duration" number when present (an addition
// of this stand-in), else the largest "time" found anywhere inside the animation's timelines.
// Everything else (slots, skins, attachments, curves) is ignored. Resources.Load hands the file's text
// to LoadJson; code can also build one: CreateInstance, then LoadJson(text).
using System;
using System.Globalization;
using System.Text.Json;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject, IJsonResource
    {
        /// <summary>Multiplies bone offsets read from JSON.</summary>
        public float scale = 1f;
        private SkeletonData skeletonData;

        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (skeletonData == null) skeletonData = new SkeletonData { Name = name };
            return skeletonData;
        }

        /// <summary>Replaces the skeleton data with the one described by this Spine-format JSON text.</summary>
        public void LoadJson(string json)
        {
            SkeletonData data = new SkeletonData { Name = name };
            using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
            {
                JsonElement root = doc.RootElement;
                JsonElement el;
                if (root.TryGetProperty("bones", out el) && el.ValueKind == JsonValueKind.Array)
                {
                    foreach (JsonElement b in el.EnumerateArray())
                    {
                        string boneName = GetString(b, "name");
                        if (boneName == null) throw new FormatException("A bone has no name.");
                        string parent = GetString(b, "parent");
                        if (parent != null && data.FindBone(parent) == null)
                            throw new FormatException("Bone " + boneName + ": parent not found: " + parent);
                        BoneData bd = new BoneData(boneName, GetFloat(b, "x") * scale, GetFloat(b, "y") * scale,
                            GetFloat(b, "rotation"), parent == null ? null : data.FindBone(parent));
                        BoneData old = data.FindBone(boneName);
                        if (old != null) data.bones.Remove(old);
                        data.bones.Add(bd);
                    }
                }
                if (root.TryGetProperty("events", out el) && el.ValueKind == JsonValueKind.Object)
                {
                    foreach (JsonProperty p in el.EnumerateObject()) data.GetOrAddEvent(p.Name);
                }
                if (root.TryGetProperty("animations", out el) && el.ValueKind == JsonValueKind.Object)
                {
                    foreach (JsonProperty p in el.EnumerateObject())
                    {
                        JsonElement anim = p.Value;
                        float duration;
                        JsonElement d;
                        if (anim.ValueKind == JsonValueKind.Object && anim.TryGetProperty("duration", out d) && d.ValueKind == JsonValueKind.Number)
                            duration = (float)d.GetDouble();
                        else
                            duration = MaxTime(anim);
                        Animation a = data.AddAnimation(p.Name, duration);
                        JsonElement evs;
                        if (anim.ValueKind == JsonValueKind.Object && anim.TryGetProperty("events", out evs) && evs.ValueKind == JsonValueKind.Array)
                        {
                            foreach (JsonElement ev in evs.EnumerateArray())
                            {
                                string evName = GetString(ev, "name");
                                if (evName == null) throw new FormatException("Animation " + p.Name + ": an event key has no name.");
                                a.AddEvent(evName, GetFloat(ev, "time"));
                            }
                        }
                    }
                }
            }
            skeletonData = data;
        }

        private static string GetString(JsonElement o, string key)
        {
            JsonElement v;
            if (o.ValueKind == JsonValueKind.Object && o.TryGetProperty(key, out v) && v.ValueKind == JsonValueKind.String)
                return v.GetString();
            return null;
        }

        private static float GetFloat(JsonElement o, string key)
        {
            JsonElement v;
            if (o.ValueKind != JsonValueKind.Object || !o.TryGetProperty(key, out v)) return 0f;
            if (v.ValueKind == JsonValueKind.Number) return (float)v.GetDouble();
            if (v.ValueKind == JsonValueKind.String)
                return float.Parse(v.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture);
            return 0f;
        }

        // The largest "time" number anywhere inside a timeline tree.
        private static float MaxTime(JsonElement e)
        {
            float max = 0f;
            if (e.ValueKind == JsonValueKind.Object)
            {
                foreach (JsonProperty p in e.EnumerateObject())
                {
                    if (p.Name == "time" && p.Value.ValueKind == JsonValueKind.Number)
                        max = Math.Max(max, (float)p.Value.GetDouble());
                    else
                        max = Math.Max(max, MaxTime(p.Value));
                }
            }
            else if (e.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement c in e.EnumerateArray()) max = Math.Max(max, MaxTime(c));
            }
            return max;
        }
    }
}
