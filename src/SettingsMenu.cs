/*
 * Opens and closes the settings canvas, pausing time while it is open. It also builds a confirm
 * dialog that wipes saved data and reloads the player, stats and GameLogic from the now empty
 * prefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsMenu : MonoBehaviour {

    public GameObject settingsMenuCanvas;
    public SoundManager vm;
    public GameLogic gm;
    public statControl[] stats;
    public Player player;
    public GameObject confirmMenuPrefab;
    private Transform confirmMenuClone;
    private Text confirmMenuText;

    public void open() {
        settingsMenuCanvas.SetActive(true);
        Time.timeScale = 0;
    }

    public void close() {
        settingsMenuCanvas.SetActive(false);
        Time.timeScale = 1;
    }

    public void clearPlayerPrefs() {
        // A new dialog is made on each call and is destroyed by either button.
        confirmMenuClone = Instantiate(confirmMenuPrefab.GetComponent<Transform>());
        
        Transform text = confirmMenuClone.Find("ConfirmMenu/Image/Text");
        text.GetComponent<Text>().text = "Are you sure you want to delete your coins, upgrades, and high score?";

        confirmMenuClone.gameObject.SetActive(true);

        Transform accept = confirmMenuClone.Find("ConfirmMenu/Image/Accept");
        accept.GetComponent<Button>().onClick.AddListener(() => { 
            deleteData();
        });
        accept.GetComponent<Button>().GetComponentInChildren<Text>().text = "DELETE";
        
        Transform cancel = confirmMenuClone.Find("ConfirmMenu/Image/Cancel");
        cancel.GetComponent<Button>().onClick.AddListener(() => { 
            Destroy(confirmMenuClone.gameObject);
        });
    }

    /// <summary>
    /// After DeleteAll, Start is called again on each stat and on GameLogic so they reread zeros
    /// from the emptied prefs.
    /// </summary>
    private void deleteData() {
        PlayerPrefs.DeleteAll();
        player.updateStats();
        foreach (statControl s in stats) {
            s.Start();
        }
        gm.Start();
        Destroy(confirmMenuClone.gameObject);
    }
}
