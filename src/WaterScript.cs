using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using Object = System.Object;

/// <summary>
/// Trigger volume that drags floating bodies toward its flow and lifts vehicles lighter than
/// density 2.
/// </summary>
[Serializable]
public class WaterScript : MonoBehaviour
{
    public UnityEngine.Vector3 flow;
    public bool ignoreWheelColliders;
    private float forceFactor = 1f;

    public new virtual void OnTriggerStay(UnityEngine.Collider trig)
    {
        // Bodies that skip the wheel colliders get triple force, since fewer colliders are being
        // pushed.
        forceFactor = !this.ignoreWheelColliders ? 1f : 3f;
        if (trig.attachedRigidbody && (!ignoreWheelColliders || (ignoreWheelColliders && trig.GetType() != typeof(UnityEngine.WheelCollider) && !(WheelEnhance)trig.GetComponent(typeof(WheelEnhance)))))
        {
            // Drag scales with alignment: 0.2 when moving against the flow, 0 when moving with it.
            trig.attachedRigidbody.AddForceAtPosition((-trig.attachedRigidbody.GetPointVelocity(trig.bounds.center)) * (0.1f - 0.1f * UnityEngine.Vector3.Dot(flow.normalized, trig.attachedRigidbody.GetPointVelocity(trig.bounds.center).normalized)) * forceFactor, trig.bounds.center, ForceMode.Acceleration);

            // Keeps pushing until the body is as fast as the flow and within about 25 degrees of
            // its direction.
            if ((trig.attachedRigidbody.GetPointVelocity(trig.bounds.center).sqrMagnitude < flow.sqrMagnitude || UnityEngine.Vector3.Dot(flow.normalized, trig.attachedRigidbody.GetPointVelocity(trig.bounds.center).normalized) < 0.9f))
            {
                trig.attachedRigidbody.AddForceAtPosition(flow * 100 * forceFactor, trig.bounds.center);
            }
            if ((VehicleParent)trig.attachedRigidbody.GetComponent(typeof(VehicleParent)) && !(flow.y < 0))
            {
                // Lift is 0.4 g at density 0, zero at density 2 or more; a downward flow disables
                // it.
                trig.attachedRigidbody.AddForceAtPosition((-UnityEngine.Physics.gravity) * 0.2f * UnityEngine.Mathf.Clamp(2 - ((VehicleParent)trig.attachedRigidbody.GetComponent(typeof(VehicleParent))).density, 0, 2) * forceFactor, trig.bounds.center, ForceMode.Acceleration);
            }
        }
    }
    
    public new virtual void Main()
    {
    }
}
