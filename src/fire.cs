/*
 * A turret that slides along a joint on a motor and fires fireCount shots after a random 1 to 3
 * second wait. It then drives back the other way and destroys itself. The whole sequence runs in
 * the waitAndFire coroutine, with shots spaced by fireInterval.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fire : MonoBehaviour {
    public int fireCount;
    public float fireInterval;
    public SliderJoint2D slide;
    public Rigidbody2D rigidBody;
    private float motorSpeed = 2.5f;
    public GameObject bullet;

    void Start()
    {
        rigidBody.fixedAngle = true;
        JointMotor2D motor;
        motor = new JointMotor2D();
        motor.motorSpeed = motorSpeed;
        motor.maxMotorTorque = 1000000;
        slide.motor = motor;
        slide.connectedAnchor = transform.position;
        StartCoroutine(waitAndFire());
    }



    IEnumerator waitAndFire()
    {
        yield return new WaitForSeconds(Random.Range(1f,3f));

        for (int i = 0; i < fireCount; i++)
        {
            Transform bulletClone = Instantiate(bullet.GetComponent<Transform>());
            // Each shot stays parented to the turret until its interval ends, so it moves with the
            // sliding turret before being released.
            bulletClone.parent = transform;
            bulletClone.localPosition = new Vector2(0, 0.5f);
            bulletClone.GetComponent<Rigidbody2D>().AddForce(transform.rotation * new Vector3(0, 1, 0) * 15);
           
            yield return new WaitForSeconds(fireInterval);

            // The check skips the detach when the shot was already destroyed during the wait.
            if (bulletClone)
            {
                bulletClone.parent = null;
            }
        }

        yield return new WaitForSeconds(1f);
        JointMotor2D returnMotor;
        returnMotor = new JointMotor2D();
        returnMotor.motorSpeed = -motorSpeed;
        returnMotor.maxMotorTorque = 1000000;
        // The reversed motor speed drives the turret back along the slider for one second before
        // it is destroyed.
        slide.GetComponent<SliderJoint2D>().motor = returnMotor;

        yield return new WaitForSeconds(1f);

        Destroy(gameObject);

    }


}
