// Stand-in for Unity's Coroutine: a routine that waits on what it yields.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        private readonly IEnumerator _routine;
        private object _wait;
        private int _frame;
        private float _resumeAt;

        internal Coroutine(IEnumerator routine)
        {
            _routine = routine;
        }

        internal bool Done { get; private set; }

        internal void Advance()
        {
            if (!_routine.MoveNext())
            {
                Done = true;
                return;
            }
            _wait = _routine.Current;
            _frame = Time.frameCount;
            if (_wait is WaitForSeconds) _resumeAt = Time.time + ((WaitForSeconds) _wait).Seconds;
            if (_wait is WaitForSecondsRealtime) _resumeAt = Time.realtimeSinceStartup + ((WaitForSecondsRealtime) _wait).Seconds;
        }

        /// <summary>
        /// null waits for the next frame, WaitForSeconds for scaled time, WaitForSecondsRealtime
        /// for unscaled time and WaitForEndOfFrame for the end of a frame.
        /// </summary>
        internal void Resume(bool endOfFrame)
        {
            if (Done || (_wait is WaitForEndOfFrame) != endOfFrame) return;
            if (_wait is WaitForSeconds && Time.time < _resumeAt) return;
            if (_wait is WaitForSecondsRealtime && Time.realtimeSinceStartup < _resumeAt) return;
            if (_wait == null && Time.frameCount <= _frame) return;
            Advance();
        }
    }
}
