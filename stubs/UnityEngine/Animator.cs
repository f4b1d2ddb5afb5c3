// Stand-in for Unity's Animator: keeps the parameters and the state last played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private Dictionary<string, object> _parameters = new Dictionary<string, object>();

        /// <summary>
        /// The state that Play was last asked for.
        /// </summary>
        public string PlayedState { get; private set; }

        public void Play(string stateName)
        {
            PlayedState = stateName;
        }

        public void SetFloat(string parameter, float value)
        {
            _parameters[parameter] = value;
        }

        public void SetBool(string parameter, bool value)
        {
            _parameters[parameter] = value;
        }

        public void SetInteger(string parameter, int value)
        {
            _parameters[parameter] = value;
        }

        public float GetFloat(string parameter)
        {
            return _parameters.ContainsKey(parameter) ? (float) _parameters[parameter] : 0f;
        }

        public bool GetBool(string parameter)
        {
            return _parameters.ContainsKey(parameter) && (bool) _parameters[parameter];
        }

        public int GetInteger(string parameter)
        {
            return _parameters.ContainsKey(parameter) ? (int) _parameters[parameter] : 0;
        }

        internal override Component CloneTo(GameObject owner)
        {
            var clone = (Animator) base.CloneTo(owner);
            clone._parameters = new Dictionary<string, object>(_parameters);
            return clone;
        }
    }
}
