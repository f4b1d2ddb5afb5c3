/*
 * Ties a weapon to a ragdoll element so the weapon is disabled and falls free when that element is
 * destroyed or disconnected. Start calls ConfigureRagdollPin, which subscribes to the
 * ElementHealth on ConnectedRagdollElement, and either event leads to Disable. Disable runs once.
 * It unpins the weapon, removes the joint when the weapon has no ElementHealth of its own, and
 * sets the Rigidbody to drop under gravity with light drag.
 */
using UnityEngine;
#region

#endregion

public class WeaponScript : WeaponBase
{
        public Transform ConnectedRagdollElement;
        public float DebugDamageInterval;

        private ElementHealth _pinedElementHealth;
        private ElementHealth _currentElementHealth;
        public ElementHealth CurrentElementHealth
        {
            get { return _currentElementHealth ?? (_currentElementHealth = GetComponent<ElementHealth>()); }
        }

        private Joint _joint;
        public Joint Joint
        {
            get { return _joint ?? (_joint = GetComponent<Joint>()); }
        }

        private WeaponPin _weaponPin;
        public WeaponPin WeaponPin
        {
            get { return _weaponPin ?? (_weaponPin = GetComponent<WeaponPin>()); }
        }

        private void Start()
        {
            ConfigureRagdollPin();
        }

        /// <summary>
        /// Searches for element health component and sets up event
        /// </summary>
        public void ConfigureRagdollPin()
        {
            // Unity's bool conversion treats an unassigned or destroyed transform as false. In
            // that case no handlers are attached.
            if (ConnectedRagdollElement == false)
                return;

            // The lookup covers only that transform itself, not its children.
            _pinedElementHealth = ConnectedRagdollElement.GetComponent<ElementHealth>();
            if (_pinedElementHealth == null)
                return;

            _pinedElementHealth.ElementDestoyed += _pinedElementHealth_ElementDestoyed;
            _pinedElementHealth.ElementDisconnected += _pinedElementHealth_ElementDisconnected;
        }

        /// <summary>
        /// Disables the weapon
        /// </summary>
        private void _pinedElementHealth_ElementDisconnected(ElementHealth elementHealth)
        {
            Disable();
        }

        /// <summary>
        /// Disables the weapon
        /// </summary>
        private void _pinedElementHealth_ElementDestoyed(ElementHealth elementHealth)
        {
            Disable();
        }

        public override void Disable()
        {
            // Repeat calls return at once, for example when both the destroyed and the
            // disconnected events fire.
            if (Disabled)
                return;

            base.Disable();

            //disconnect
            if (WeaponPin)
                WeaponPin.PinTo = null;

            if (Joint && !CurrentElementHealth)
            {
                Joint.connectedBody = null;
                Destroy(Joint);
            }

            Rigidbody.useGravity = true;
            // Velocities are zeroed so the weapon starts falling from rest instead of keeping the
            // ragdoll's motion.
            Rigidbody.velocity = Vector3.zero;
            Rigidbody.angularVelocity = Vector3.zero;

            Rigidbody.drag = 0.5f;
            Rigidbody.angularDrag = 0.2f;
        }
}
