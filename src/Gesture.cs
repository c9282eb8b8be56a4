/*
 * Detects a touch gesture of up, then right, then down, where each stroke goes more than 10 pixels
 * past the point last recorded. Finishing it calls coinMagnet.Activate. The state goes back to
 * zero when no finger is down or after the gesture fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gesture : MonoBehaviour {

    int coinMagnetGestureState = 0;

    Vector3 lastPos;
    Vector3 currentPos;

    // Slide up
    // Then Slide right
    // Then Slide down

    void Update() {
        if (Input.touchCount > 0)  {
            currentPos = Input.GetTouch(0).position;
            // The first frame of a touch only records the starting point.
            if (coinMagnetGestureState == 0) {
                coinMagnetGestureState += 1;
                lastPos = currentPos;
            } else if (coinMagnetGestureState == 1) {
                if (currentPos.y > (lastPos.y + 10)) {
                    lastPos = currentPos;
                    coinMagnetGestureState += 1;
                }
            } else if (coinMagnetGestureState == 2) {
                if (currentPos.x > (lastPos.x + 10)) {
                    lastPos = currentPos;
                    coinMagnetGestureState += 1;
                }
            } else if (coinMagnetGestureState == 3) {
                if (currentPos.y < (lastPos.y - 10)) {
                    coinMagnetGestureState = 0;
                    coinMagnet.Activate();
                }
            }
        } else {
            coinMagnetGestureState = 0;
        }
    }
}
