using UnityEngine;

/// <summary>
/// While PinTo is set, the weapon follows it every frame, keeping the offset it had at first.
/// </summary>
public class WeaponPin : MonoBehaviour
{
    public Transform PinTo;

    private Transform _offsetFrom;
    private Vector3 _positionOffset;
    private Quaternion _rotationOffset;

    private void LateUpdate()
    {
        if (PinTo == null) return;

        if (_offsetFrom != PinTo)
        {
            _offsetFrom = PinTo;
            _positionOffset = Quaternion.Inverse(PinTo.rotation) * (transform.position - PinTo.position);
            _rotationOffset = Quaternion.Inverse(PinTo.rotation) * transform.rotation;
        }

        transform.position = PinTo.position + PinTo.rotation * _positionOffset;
        transform.rotation = PinTo.rotation * _rotationOffset;
    }
}
