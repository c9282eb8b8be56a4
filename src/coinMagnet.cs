/*
 * Runs the coin magnet power-up for maxTime seconds while a progress bar's slider moves across.
 * Activate spends the stored magnet and only sets a static flag; the next Update of this instance
 * starts the timer. IsEnabled tells bullets whether to pull coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class coinMagnet : MonoBehaviour {

    public GameObject progressBar;
    public Transform slider;
    private float startTime;
    private static bool activateFlag;

    private static bool isActive = false;
    private float maxTime = 30f;
    private float maxXPos = -466;
    private void init() {
        progressBar.SetActive(true);
        startTime = Time.time;
        isActive = true;
    }

	// Update is called once per frame
	void Update () {
        // The flag hands the request from the static Activate to this instance, which owns the
        // progress bar and the start time.
        if (activateFlag)
        {
            init();
            activateFlag = false;
        }
        float delta = Time.time - startTime;
        // The slider moves linearly from x 0 to maxXPos over maxTime, e.g. 15 seconds in gives x
        // -233.
        slider.localPosition = new Vector3(delta * (maxXPos / maxTime), 0, 0);

        if (delta > maxTime)
        {
            isActive = false;
            progressBar.SetActive(false);
            
        }
	}

    public static bool IsEnabled()
    {
        return isActive;
    }

    public static void Activate() {
        if (GameLogic.hasMagnet && GameLogic.playing)
        {
            activateFlag = true;
            GameLogic.hasMagnet = false;
            PlayerPrefs.SetInt("hasMagnet", 0);
                      
        }
    }
}
