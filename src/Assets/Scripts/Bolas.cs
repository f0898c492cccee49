using UnityEngine;

public class Bolas : MonoBehaviour
{
    Transform cuerpo;
    HingeJoint2D punto;
   JointMotor2D moto;
   
    // Start is called before the first frame update
    void Start()
    {
        cuerpo = GetComponent<Transform>();
        punto = GetComponent<HingeJoint2D>();
        moto = punto.motor;
    }

    // Update is called once per frame
    void Update()
    {
        if (cuerpo.localRotation.z < -0.31f)
        {
            moto.motorSpeed = -33;
            punto.motor = moto;
        }

        if (cuerpo.localRotation.z > 0.31f)
        {
            moto.motorSpeed = 33;
            punto.motor = moto;
        }
    }
}
