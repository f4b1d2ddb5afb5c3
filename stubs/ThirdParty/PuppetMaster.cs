// Stand-in for RootMotion's PuppetMaster: it records whether the puppet has been frozen.
using UnityEngine;

namespace RootMotion.Dynamics
{
    public class PuppetMaster : MonoBehaviour
    {
        public class StateSettings
        {
            public static StateSettings Default
            {
                get { return new StateSettings(); }
            }
        }

        public bool IsFrozen { get; private set; }

        public void Freeze(StateSettings settings)
        {
            IsFrozen = true;
        }
    }
}
