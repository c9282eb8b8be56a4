/*
 * One upgrade row in the stat shop; its GameObject name plus "state" is the PlayerPrefs key for
 * the level bought so far. Start colours the first count child boxes yellow up to that level and
 * grey after it, and Update shows the next price or "Full". onClick pauses the game behind a
 * confirm dialog. buy spends the coins, raises and saves the level and calls player.updateStats,
 * while cancel just closes the dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class statControl : MonoBehaviour {

    public string abilityName;
    public int[] prices = new int[5];

    public int count;
    public Sprite greyBox;
    public Sprite yellowBox;
    private Text priceText;

    public GameObject confirmMenuPrefab;
    private Transform confirmMenuClone;
    private Text confirmMenuText;

    public Player player;

    private int state;

    // Use this for initialization
    public void Start () {
        
        priceText = GetComponentInChildren<Text>();
        
        state = PlayerPrefs.GetInt(gameObject.name + "state");

        SpriteRenderer[] spriteList = GetComponentsInChildren<SpriteRenderer>();
       
        int i = 0;
        foreach (SpriteRenderer obj in spriteList)
        {
            // Children past count keep their sprite; e.g. with count 3 and state 1 the first box
            // turns yellow and the next two grey.
            if (i < count)
            {
                if (i < state)
                {
                    obj.sprite = yellowBox;
                }
                else
                {
                    obj.sprite = greyBox;
                }
            }
            i++;
        }
    }
	
	// Update is called once per frame
	void Update () {
        
        // At state == count no price is looked up, so prices only needs entries for levels 0 to
        // count - 1.
        if (state == count)
        {
            priceText.text = "Full";
        }
        else
        {
            priceText.text = "" + getPrice();
        }
	}

    private int getPrice()
    {
        // prices is indexed by the current level, so prices[0] is the cost of the first upgrade.
        return prices[state];
    }

    private int getState()
    {
        return state;
    }

    void onClick()
    {
        if (state != count)
        {
            //show confirmation menu
            Time.timeScale = 0;
            confirmMenuClone = Instantiate(confirmMenuPrefab.GetComponent<Transform>());
            Transform text = confirmMenuClone.Find("ConfirmMenu/Image/Text");
            text.GetComponent<Text>().text = "Would you like to upgrade " + abilityName + " for " + getPrice() + " coins?";
            confirmMenuClone.gameObject.SetActive(true);

            Transform button = confirmMenuClone.Find("ConfirmMenu/Image/Accept");
            button.GetComponent<Button>().onClick.AddListener(() => { buy(); });

            button = confirmMenuClone.Find("ConfirmMenu/Image/Cancel");
            button.GetComponent<Button>().onClick.AddListener(() => { cancel(); });

        }
        
    }

    void buy()
    {
        if (GameLogic.money >= getPrice() )
        {
            //destroy confirmation menu
            Destroy(confirmMenuClone.gameObject);
            Time.timeScale = 1;
            //deduct money
            GameLogic.money -= getPrice();
            PlayerPrefs.SetInt("money", GameLogic.money);

            SpriteRenderer[] spriteList = GetComponentsInChildren<SpriteRenderer>();
            
            // The box filled is the one at the old level, before it is raised, matching the order
            // Start used.
            SpriteRenderer item = spriteList[state];
            item.sprite = yellowBox;
            state += 1;
            PlayerPrefs.SetInt(gameObject.name + "state", state);
            print(gameObject.name + "state");

            // Player reads keys such as "speedStatsstate" and "jumpHeightstate", so a row's
            // GameObject name must match the stat part of the key for the upgrade to take effect.
            player.updateStats();

        }
        else
        {
            confirmMenuClone.GetComponentInChildren<Text>().text = "You do not have enough coins";
        }
        
    }
    
    void cancel()
    {
        Destroy(confirmMenuClone.gameObject);
        Time.timeScale = 1;
    }

}
