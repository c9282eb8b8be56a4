/*
 * Drives a camera on a slider joint one way while the player is inside this trigger and the other
 * way once the player leaves. It also shakes a transform while a static timer is positive; any
 * code can start that timer through ShakeCamera, and Update counts it down each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AreaSense : MonoBehaviour {
    public SliderJoint2D cam;
    private float camSpeed = 15.0f;
    private bool isInPlayArea = false;

    public Transform c;
    private float shakeAmount = 0.1f;
    private float decreaseFactor = 1.0f;

    void Update() {
        if (isInPlayArea) {
            JointMotor2D jm = new JointMotor2D();
            jm.motorSpeed = -camSpeed;
            jm.maxMotorTorque = 100;
            cam.motor = jm;
        } else {
            JointMotor2D jm = new JointMotor2D();
            jm.motorSpeed = camSpeed;
            jm.maxMotorTorque = 100;
            cam.motor = jm;
        }

        if (shake > 0) {
            // The shake jitters around a fixed offset, not the current position, so the transform
            // goes back to that spot; the z of the camera is pinned at -10.
            c.transform.localPosition = Random.insideUnitSphere * shakeAmount + new Vector3(11.505f, 0, -10);
            cam.transform.localPosition = new Vector3(cam.transform.localPosition.x, cam.transform.localPosition.y, -10);
            // With decreaseFactor 1, ShakeCamera(0.5f) shakes for about half a second.
            shake -= Time.deltaTime * decreaseFactor;
        } else {
            shake = 0.0f;
        }
    }

    private void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.tag.Equals("Player")) {
            isInPlayArea = true;
        }
    }

    private void OnTriggerExit2D(Collider2D coll) {
        if (coll.gameObject.tag.Equals("Player")) {
            isInPlayArea = false;
        }
    }

    static float shake = 0;
    public static void ShakeCamera(float t) {
        shake = t;
    }

}
