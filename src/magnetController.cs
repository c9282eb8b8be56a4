/*
 * A shop button for the coin magnet whose label shows whether one is owned. showCanvas pauses the
 * game and opens a confirm dialog. Accepting with at least 100 coins spends them, saves money and
 * the magnet flag to PlayerPrefs, and replaces the dialog with a help screen showing the horseshoe
 * gesture. Cancel, or the help screen's OK, closes its panel and resumes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class magnetController : MonoBehaviour {
    public Sprite horseShoesprite;
    public GameObject confirmMenuPrefab;
    private Transform confirmMenuClone;
    private Text confirmMenuText;
    public Text priceText;

    public GameObject helpScreenPrefab;
    private Transform helpScreenClone;


    void Update()
    {
        priceText.text = GameLogic.hasMagnet ? "Bought" : "Buy for 100";

    }
    public void showCanvas()
    {
        if (!GameLogic.hasMagnet)
        {
           

            // Time stays at scale 0 until a close path sets it back to 1; the not-enough-coins
            // branch leaves the dialog open and time paused.
            Time.timeScale = 0;
            confirmMenuClone = Instantiate(confirmMenuPrefab.GetComponent<Transform>());
            Transform text = confirmMenuClone.Find("ConfirmMenu/Image/Text");
            text.GetComponent<Text>().text = "Would you like to purchase a coin magnet for 100 coins?";
            confirmMenuClone.gameObject.SetActive(true);

            Transform button = confirmMenuClone.Find("ConfirmMenu/Image/Cancel");
            button.GetComponent<Button>().onClick.AddListener(() => { Destroy(confirmMenuClone.gameObject); Time.timeScale = 1; });

            button = confirmMenuClone.Find("ConfirmMenu/Image/Accept");
            button.GetComponent<Button>().onClick.AddListener(() => {
                if (GameLogic.money >= 100)
                {
                    GameLogic.money -= 100;
                    PlayerPrefs.SetInt("money", GameLogic.money);
                    GameLogic.hasMagnet = true;
                    PlayerPrefs.SetInt("hasMagnet", 1);
                    Destroy(confirmMenuClone.gameObject);
                    // The confirm menu is destroyed before the help screen opens, so after a
                    // purchase only the help screen's OK button resumes time.
                    helpScreenClone = Instantiate(helpScreenPrefab.GetComponent<Transform>());
                    helpScreenClone.gameObject.SetActive(true);
                    Transform helpText = helpScreenClone.Find("Help/Image/Text");
                    helpText.GetComponent<Text>().text = "Activate the coin magnet by drawing a horseshoe magnet shape on the screen:";
                    helpScreenClone.Find("Help/picture").GetComponent<Image>().sprite = horseShoesprite;
                    Transform okButton = helpScreenClone.Find("Help/Image/OK");
                    okButton.GetComponent<Button>().onClick.AddListener(() => { Destroy(helpScreenClone.gameObject); Time.timeScale = 1; });

                }
                else
                {
                    confirmMenuClone.GetComponentInChildren<Text>().text = "You do not have enough coins";
                }
            });
        }
    }


    
}
