/*
 * The host side of the stand-in engine, the part that the editor and the player do: loads a
 * scene (all components wake once it is built), steps frames (Start, physics, Update,
 * coroutines, delayed destroys, time, one-frame input), presses keys and pad controls, drags the
 * window, and clears the scene and the engine's static state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.InputSystem;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<(Object target, float time)> pendingDestroys = new List<(Object, float)>();
        internal static bool loading;

        public static bool quitRequested;
        public static string prefsPath = "playerprefs.txt";
        public static Resolution monitor;

        public static IEnumerable<GameObject> Objects => objects;

        static EngineHost()
        {
            Reset();
        }

        public static void Load(Action build)
        {
            loading = true;
            try
            {
                build();
            }
            finally
            {
                loading = false;
            }

            foreach (GameObject g in objects.ToList().Where(g => g.activeInHierarchy))
                foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList())
                    Wake(script);
        }

        public static void Step(float seconds = 0.02f)
        {
            Time.frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += seconds;

            List<MonoBehaviour> fresh;
            while ((fresh = Live<MonoBehaviour>().Where(s => !s.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour script in fresh.Where(IsLive))
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }

            foreach (Rigidbody2D body in Live<Rigidbody2D>().Where(b => !b.isKinematic))
                body.transform.position += body.velocity * Time.deltaTime;
            foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(s => s.started))
                if (IsLive(script)) Send(script, "Update");
            foreach (Coroutine coroutine in coroutines.ToList())
                if (coroutines.Contains(coroutine) && coroutine.Ready) coroutine.Advance();
            foreach (var pending in pendingDestroys.Where(p => p.time <= Time.time).ToList())
            {
                pendingDestroys.Remove(pending);
                DestroyNow(pending.target);
            }

            foreach (InputControl control in InputControl.all) control.amount = 0f;
        }

        /// <summary>
        /// Runs frames of 0.02 s of real time for that long.
        /// </summary>
        public static void Wait(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / 0.02f); frames > 0; frames--) Step();
        }

        /// <summary>
        /// Holds a keyboard key (escape, space, ...) down for the next frame.
        /// </summary>
        public static void PressKey(string key)
        {
            Keyboard.current.Key(key).Press(1f);
            Keyboard.current.anyKey.Press(1f);
        }

        /// <summary>
        /// Presses a gamepad button, or pushes a stick or the dpad, by amount for the next frame.
        /// </summary>
        public static void PressPad(string control, float amount = 1f)
        {
            ((InputControl)typeof(Gamepad).GetField(control).GetValue(Gamepad.current)).Press(amount);
        }

        /// <summary>
        /// The user drags the window to this size.
        /// </summary>
        public static void Resize(int width, int height) => Screen.SetResolution(width, height, Screen.fullScreenMode);

        public static void Reset()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            objects.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            quitRequested = false;
            Time.timeScale = 1f;
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f;
            Time.frameCount = 0;
            monitor = new Resolution { width = 1920, height = 1080 };
            Screen.SetResolution(1280, 720, FullScreenMode.Windowed);
            PlayerPrefs.Reload();
            InputControl.all.Clear();
            Keyboard.current = new Keyboard();
            Gamepad.current = new Gamepad();
            Steamworks.SteamUserStats.Reset();
        }

        internal static void Wake(Component component)
        {
            if (!(component is MonoBehaviour script)) return;
            if (!script.awoken)
            {
                script.awoken = true;
                Send(script, "Awake");
            }
            if (script.enabled && !script.destroyed) Send(script, "OnEnable");
        }

        internal static void Sleep(Component component)
        {
            if (!(component is MonoBehaviour script) || !script.awoken) return;
            if (script.enabled) Send(script, "OnDisable");
            coroutines.RemoveAll(c => c.owner == script);
        }

        internal static void Destroy(Object target, float delay)
        {
            if (delay > 0f) pendingDestroys.Add((target, Time.time + delay));
            else DestroyNow(target);
        }

        private static void DestroyNow(Object target)
        {
            if (target is GameObject g && g)
            {
                foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                bool active = g.activeInHierarchy;
                foreach (Component component in g.components)
                {
                    if (active) Sleep(component);
                    if (component is MonoBehaviour script && script.awoken) Send(script, "OnDestroy");
                    component.destroyed = true;
                }
                g.transform.parent = null;
                objects.Remove(g);
            }
            target.destroyed = true;
        }

        /// <summary>
        /// Calls a script's message (Awake, Start, Update, ...) by name, private ones included; an
        /// exception is logged and the frame goes on, as in the engine.
        /// </summary>
        internal static void Send(MonoBehaviour script, string message)
        {
            try
            {
                script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        private static bool IsLive(Component component) => !(component is Behaviour b && !b.enabled) && !component.destroyed && component.gameObject.activeInHierarchy;

        private static List<T> Live<T>() where T : Component => objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components).OfType<T>().Where(IsLive).ToList();
    }
}
