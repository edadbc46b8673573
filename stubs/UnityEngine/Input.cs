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
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly bool[] mouseDown = new bool[3], mouseHeld = new bool[3], mouseUp = new bool[3];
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

        public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && mouseDown[button]; }

        // ---- fed by the host ---------------------------------------------------------------------------

        internal static void At(int frame, Action apply) { script.Add(new Scripted { frame = frame, apply = apply }); }

        internal static void PressKey(KeyCode k) { if (held.Add(k)) down.Add(k); }
        internal static void ReleaseKey(KeyCode k) { if (held.Remove(k)) up.Add(k); }

        internal static void Press(Vector3 screen)
        {
            mouse = screen;
            mouseDown[0] = true;
            mouseHeld[0] = true;
            touches.Clear();
            touches.Add(new Touch { fingerId = 0, position = new Vector2(screen.x, screen.y), rawPosition = new Vector2(screen.x, screen.y), phase = TouchPhase.Began, tapCount = 1 });
        }

        internal static void Release(Vector3 screen)
        {
            mouse = screen;
            mouseHeld[0] = false;
            mouseUp[0] = true;
            touches.Clear();
            touches.Add(new Touch { fingerId = 0, position = new Vector2(screen.x, screen.y), rawPosition = new Vector2(screen.x, screen.y), phase = TouchPhase.Ended, tapCount = 1 });
            releaseTouches = true;
        }

        internal static void BeginFrame()
        {
            down.Clear();
            up.Clear();
            for (int i = 0; i < 3; i++) { mouseDown[i] = false; mouseUp[i] = false; }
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
            down.Clear(); held.Clear(); up.Clear();
            for (int i = 0; i < 3; i++) { mouseDown[i] = mouseHeld[i] = mouseUp[i] = false; }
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
