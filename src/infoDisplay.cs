/*
 * Shows the info canvas with time paused and hides it with time running again.
 */
using UnityEngine;

public class infoDisplay : MonoBehaviour {

    public GameObject infoMenuCanvas;

    public void open() {
        infoMenuCanvas.SetActive(true);
        Time.timeScale = 0;
    }

    public void close() {
        infoMenuCanvas.SetActive(false);
        Time.timeScale = 1;
    }
}
