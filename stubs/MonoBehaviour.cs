/*
 * Stand-in for UnityEngine.MonoBehaviour and its coroutines. A coroutine runs at once up to its
 * first yield, then resumes after Update: a null yield in the next frame, WaitForSeconds once
 * that much scaled time has passed (never while timeScale is 0), WaitForSecondsRealtime once that
 * much real time has.
 */
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            EngineHost.coroutines.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => EngineHost.coroutines.Remove(routine);
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private int frame;
        private float until;
        private bool realtime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready => Time.frameCount > frame && (realtime ? Time.realtimeSinceStartup : Time.time) >= until;

        internal void Advance()
        {
            if (!routine.MoveNext())
            {
                EngineHost.coroutines.Remove(this);
                return;
            }

            frame = Time.frameCount;
            realtime = routine.Current is WaitForSecondsRealtime;
            until = routine.Current is WaitForSeconds scaled ? Time.time + scaled.seconds
                : routine.Current is WaitForSecondsRealtime real ? Time.realtimeSinceStartup + real.time : 0f;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForSecondsRealtime
    {
        internal readonly float time;

        public WaitForSecondsRealtime(float time) => this.time = time;
    }
}
