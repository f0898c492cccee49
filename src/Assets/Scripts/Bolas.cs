using UnityEngine;

public class Bolas : MonoBehaviour
{
    Transform cuerpo;
    HingeJoint2D punto;
   JointMotor2D motor;
   
    // Start is called before the first frame update
    void Start()
    {
        cuerpo = GetComponent<Transform>();
        punto = GetComponent<HingeJoint2D>();
        // JointMotor2D is a struct, so changes to motor take effect only when assigned back to
        // punto.motor.
        motor = punto.motor;
    }

    // Update is called once per frame
    void Update()
    {
        // localRotation.z is a quaternion component, not degrees; 0.31 is about 36 degrees either
        // side.
        if (cuerpo.localRotation.z < -0.31f)
        {
            motor.motorSpeed = -33;
            punto.motor = motor;
        }

        if (cuerpo.localRotation.z > 0.31f)
        {
            motor.motorSpeed = 33;
            punto.motor = motor;
        }
    }
}
