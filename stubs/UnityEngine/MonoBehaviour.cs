// Stand-in for Unity's MonoBehaviour: a script the player loop sends its messages to, and the
// owner of its coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private List<Coroutine> _coroutines = new List<Coroutine>();

        /// <summary>
        /// Runs the routine up to its first yield at once; the player loop resumes it later.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            _coroutines.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        internal void ResumeCoroutines(bool endOfFrame)
        {
            foreach (var coroutine in _coroutines.ToArray())
            {
                if (!gameObject.activeInHierarchy || Destroyed) return;
                coroutine.Resume(endOfFrame);
                if (coroutine.Done) _coroutines.Remove(coroutine);
            }
        }

        internal override Component CloneTo(GameObject owner)
        {
            var clone = (MonoBehaviour) base.CloneTo(owner);
            clone._coroutines = new List<Coroutine>();
            return clone;
        }
    }
}
