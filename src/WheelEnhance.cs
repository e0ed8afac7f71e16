/*
 * Keeps a capsule collider, child of a wheel collider object, turned to the parent's steer angle
 * and camber, and sets friction on its own physic material from brake input. Awake builds the
 * material and assigns it to the capsule. Start and FixedUpdate read grip and wideFric from the
 * parent's CarWheelColScript. The car field must be set before FixedUpdate, whose manual-brake
 * branch reads VehicleParent from it.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelEnhance : MonoBehaviour
{
    [NonSerialized]
    public Transform car;
    [NonSerialized]
    public PhysicMaterial mat;
    [NonSerialized]
    public float poppedRadius;
    [NonSerialized]
    public float poppedHeight;

    public virtual void Start()
    {
        // Recomputes the sideways friction so grip or wideFric changes made between Awake and
        // Start take effect.
        mat.dynamicFriction2 = ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).grip * ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).wideFric * 0.5f;
        mat.staticFriction2 = ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).grip * ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).wideFric * 0.5f;
    }

    public virtual void FixedUpdate()
    {
        // Steer angle goes to local yaw and camber to local roll, each by its own
        // read-modify-write of the Euler angles.
        float steerAngle = ((WheelCollider)transform.parent.GetComponent(typeof(WheelCollider))).steerAngle;
        Vector3 steerEuler = transform.localEulerAngles;
        steerEuler.y = steerAngle;
        transform.localEulerAngles = steerEuler;
        float camber = ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).camber;
        Vector3 camberEuler = transform.localEulerAngles;
        camberEuler.z = camber;
        transform.localEulerAngles = camberEuler;
        // Ebrake wheels with the button held get 0.5 of grip times wideFric; manual shifting with
        // brake held gets 0.3 times brake axis, for example grip 2, wideFric 1, axis 0.5 gives
        // 0.3.
        if ((((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).ebrake && Input.GetButton(ControlScript.ebrakeButtonStatic)))
        {
            mat.dynamicFriction = ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).grip * ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).wideFric * 0.5f;
            mat.staticFriction = ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).grip * ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).wideFric * 0.5f;
            mat.frictionCombine = PhysicMaterialCombine.Average;
        }
        else if ((!((VehicleParent)car.GetComponent(typeof(VehicleParent))).autoShift && Input.GetAxis(ControlScript.brakeAxisStatic) > 0))
        {
            mat.dynamicFriction = ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).grip * ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).wideFric * 0.3f * Input.GetAxis(ControlScript.brakeAxisStatic);
            mat.staticFriction = ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).grip * ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).wideFric * 0.3f * Input.GetAxis(ControlScript.brakeAxisStatic);
            mat.frictionCombine = PhysicMaterialCombine.Average;
        }
        else
        {
            // Zero friction with Minimum combine makes the contact's forward friction zero.
            mat.dynamicFriction = 0;
            mat.staticFriction = 0;
            mat.frictionCombine = PhysicMaterialCombine.Minimum;
        }
    }

    public virtual void Awake()
    {
        mat = new PhysicMaterial();
        // Secondary friction acts along local x at half of grip times wideFric; primary friction
        // is overwritten every FixedUpdate.
        mat.frictionDirection2 = Vector3.right;
        mat.dynamicFriction2 = ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).grip * ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).wideFric * 0.5f;
        mat.staticFriction2 = ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).grip * ((CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript))).wideFric * 0.5f;
        mat.bounciness = 0.5f;
        mat.bounceCombine = PhysicMaterialCombine.Average;
        ((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).material = mat;
    }
}
