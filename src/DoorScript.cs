/*
 * Opens or closes a slider-joint door when the player enters or leaves this trigger, but only
 * while no round is running; the motor keeps turning in the last direction set.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorScript : MonoBehaviour {

	public SliderJoint2D door;
	public float doorSpeed;
	
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag.Equals("Player") && GameLogic.playing == false) {
			JointMotor2D jm = new JointMotor2D();
            jm.motorSpeed = -doorSpeed;
            jm.maxMotorTorque = 1000000;
            door.motor = jm;
		}
	}

	void OnTriggerExit2D(Collider2D coll) {
		if (coll.gameObject.tag.Equals("Player") && GameLogic.playing == false) {
			JointMotor2D jm = new JointMotor2D();
            jm.motorSpeed = doorSpeed;
            jm.maxMotorTorque = 1000000;
            door.motor = jm;
		}
	}
}
