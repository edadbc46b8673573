// Stand-in for UnityEngine's Input: keys, mouse buttons and touches fed by the host (EngineHost.Touch,
// EngineHost.Back); a press is "down" in the frame it starts, held until released, "up" in the frame it ends.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal struct Scripted
        {
            internal int frame;
            internal Action apply;
        }

        internal static readonly List<Scripted> script = new List<Scripted>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
        static bool mouseDown;
        static Vector3 mouse;
        static readonly List<Touch> touches = new List<Touch>();
        static bool releaseTouches;
        public static Vector3 mousePosition { get { return mouse; } }
        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touches.Count) throw new ArgumentException("Index out of bounds.");
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        /// <summary>
        /// Only button 0 can ever report a press in this stub, and any other button always gives
        /// false, whereas Unity also tracks buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        // ---- fed by the host ---------------------------------------------------------------------------

        internal static void At(int frame, Action apply) { script.Add(new Scripted { frame = frame, apply = apply }); }

        internal static void PressKey(KeyCode k) { if (held.Add(k)) down.Add(k); }
        internal static void ReleaseKey(KeyCode k) { held.Remove(k); }

        internal static void Press(Vector3 screen)
        {
            mouseDown = true;
            PlaceTouch(screen, TouchPhase.Began);
        }

        internal static void Release(Vector3 screen)
        {
            PlaceTouch(screen, TouchPhase.Ended);
            releaseTouches = true;
        }

        // The mouse and the one touch (finger 0) at a screen point.
        static void PlaceTouch(Vector3 screen, TouchPhase phase)
        {
            mouse = screen;
            touches.Clear();
            touches.Add(new Touch { fingerId = 0, position = new Vector2(screen.x, screen.y), rawPosition = new Vector2(screen.x, screen.y), phase = phase, tapCount = 1 });
        }

        internal static void BeginFrame()
        {
            down.Clear();
            mouseDown = false;
            if (releaseTouches) { touches.Clear(); releaseTouches = false; }
            for (int i = 0; i < touches.Count; i++)
            {
                Touch t = touches[i];
                if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved) t.phase = TouchPhase.Stationary;
                touches[i] = t;
            }
            int f = Time.frameCount;
            for (int i = 0; i < script.Count; i++)
            {
                if (script[i].frame > f) continue;
                Action a = script[i].apply;
                script.RemoveAt(i--);
                a();
            }
        }

        internal static void ResetAll()
        {
            script.Clear();
            down.Clear(); held.Clear();
            mouseDown = false;
            mouse = Vector3.zero;
            touches.Clear();
            releaseTouches = false;
        }
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 rawPosition;
        public int tapCount;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3 }
}
