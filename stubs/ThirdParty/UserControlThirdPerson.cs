// Stand-in for RootMotion's UserControlThirdPerson demo script, with the character it drives:
// after the control's Update the character moves along state.move and turns toward state.lookPos.
using UnityEngine;

namespace RootMotion.Demos
{
    public class UserControlThirdPerson : MonoBehaviour
    {
        public struct State
        {
            public Vector3 move;
            public Vector3 lookPos;
            public int actionIndex;
        }

        public bool walkByDefault;
        public State state;

        /// <summary>
        /// The player's own control would read input here; the stand-in keeps the state as set.
        /// </summary>
        protected virtual void Update()
        {
        }

        protected virtual void LateUpdate()
        {
            transform.position += state.move * Time.deltaTime;
            var look = state.lookPos - transform.position;
            look.y = 0;
            if (look.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(look);
        }
    }
}
