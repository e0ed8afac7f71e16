/*
 * While a collider with an attached rigidbody stays inside this trigger, pushes that body at its
 * collider's bounds center with drag, a push along flow and, for bodies carrying VehicleParent, an
 * upward lift; with ignoreWheelColliders set, wheel colliders and WheelEnhance objects are skipped
 * and forces tripled.
 */
using System;
using UnityEngine;

[Serializable]
public class WaterScript : MonoBehaviour
{
    public Vector3 flow;
    public bool ignoreWheelColliders;
    private float forceFactor = 1f;

    public virtual void OnTriggerStay(Collider trig)
    {
        forceFactor = !this.ignoreWheelColliders ? 1f : 3f;
        if (trig.attachedRigidbody && (!ignoreWheelColliders || (ignoreWheelColliders && trig.GetType() != typeof(WheelCollider) && !trig.GetComponent(typeof(WheelEnhance)))))
        {
            // Drag coefficient is 0.1 times one minus alignment with flow: moving along flow gives
            // zero, against it 0.2.
            trig.attachedRigidbody.AddForceAtPosition((-trig.attachedRigidbody.GetPointVelocity(trig.bounds.center)) * (0.1f - 0.1f * Vector3.Dot(flow.normalized, trig.attachedRigidbody.GetPointVelocity(trig.bounds.center).normalized)) * forceFactor, trig.bounds.center, ForceMode.Acceleration);

            if ((trig.attachedRigidbody.GetPointVelocity(trig.bounds.center).sqrMagnitude < flow.sqrMagnitude || Vector3.Dot(flow.normalized, trig.attachedRigidbody.GetPointVelocity(trig.bounds.center).normalized) < 0.9f))
            {
                trig.attachedRigidbody.AddForceAtPosition(flow * 100 * forceFactor, trig.bounds.center);
            }
            if (trig.attachedRigidbody.GetComponent(typeof(VehicleParent)) && !(flow.y < 0))
            {
                // Lift is 0.2 gravity times clamp(2 - density, 0, 2): density 1 gives 0.2g up,
                // density 2 or more none.
                trig.attachedRigidbody.AddForceAtPosition((-Physics.gravity) * 0.2f * Mathf.Clamp(2 - ((VehicleParent)trig.attachedRigidbody.GetComponent(typeof(VehicleParent))).density, 0, 2) * forceFactor, trig.bounds.center, ForceMode.Acceleration);
            }
        }
    }
}
