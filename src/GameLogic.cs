/*
 * Runs the round loop. Entering this trigger sets the static playing flag, which lets Update spawn
 * turrets on a shrinking random interval. A static Die call sets dead, and the next Update ends
 * the round. Ending a round saves the high score and money, clears turrets and bullets, replaces
 * the banner and sometimes shows an interstitial. Statics such as score, dead and GravityDirection
 * are shared with other classes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameLogic : MonoBehaviour {

    public static bool playing;
    public static bool dead { get; set; }

    public static int score;
    public static int money;
    public int highScore;
    public Text scoreText;
    public Text moneyText;
    public Text highScoreText;
    
    private float lastEnemyTime = 0;
    public float enemySpawnTime = 5f;
    public float enemySpawnTimeFactor = 5f;
    public Transform[] turretPrefabs;
    public static int GravityDirection = 1;
    public int maxTurrets = 6;

    public ArrayList turrets = new ArrayList();
    public Transform player;
    public SoundManager sm;

    private AdController ac;
    private GoogleMobileAds.Api.BannerView banner;
    private GoogleMobileAds.Api.InterstitialAd popup;
    private int noAdCount = 0;

    public static bool hasMagnet { get; set; }

    /// <summary>
    /// The bounds are strict: a value exactly p away from y counts as unequal.
    /// </summary>
    private bool floatEquals(float x, float y, float p) {
        if (x < y + p && x > y - p) {
            return true;
        } 
        return false;
    }

    public void Start() {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;

        // Only three aspect ratios change the camera; others keep its current size. For example,
        // 640x960 gives 0.667, which matches 2/3, so the size is 6.5/640*960 = 9.75.
        if (floatEquals((float)Screen.width / Screen.height, 2.0f / 3.0f, 0.01f)) {
            print("3/2 res");
            Camera.main.orthographicSize = 6.5f / Screen.width * Screen.height;
        } else if (floatEquals((float)Screen.width / Screen.height, 9.0f / 16.0f, 0.01f)) {
            print("16/9 res");
            Camera.main.orthographicSize = 5.8f / Screen.width * Screen.height;
        } else if (floatEquals((float)Screen.width / Screen.height, 10.0f / 16.0f, 0.01f)) {
            print("16/10 res");
            Camera.main.orthographicSize = 6.4f / Screen.width * Screen.height;
        } 

        lastEnemyTime = Time.time;
        // A missing key reads as 0, so a fresh install starts with zero high score and money and
        // no magnet.
        highScore = PlayerPrefs.GetInt("highScore");
        money = PlayerPrefs.GetInt("money");
        hasMagnet = PlayerPrefs.GetInt("hasMagnet") == 1;
        highScoreText.text = "High Score = " + highScore;
        moneyText.text = "= " + money;
        // Start also runs again after a data reset, so it restores downward gravity and normal
        // time scale here.
        Physics2D.gravity = new Vector2(0, -9.81f);
        Time.timeScale = 1.0f;

        ac = new AdController();
        banner = ac.RequestBanner();
        popup = ac.RequestInterstitial();

    }

    void Update() { 
        
        // This block runs once per death, because it sets dead back to false.
        if (dead) {
            // noAdCount starts at 0 and rises after the check, so the first possible interstitial
            // comes on the seventh death.
            if (popup.IsLoaded() && noAdCount > 5) {
                popup.Show();
                noAdCount = 0;
                popup.Destroy();
                popup = ac.RequestInterstitial();
            }
            noAdCount++;
            banner.Destroy();
            banner = ac.RequestBanner();

            dead = false;
            playing = false;
            if (score > highScore) {
                highScore = score;
                PlayerPrefs.SetInt("highScore", score);
                highScoreText.text = "High Score = " + highScore;
            }
            // The round's score is added to money before score is cleared.
            money += score;
            score = 0;
            PlayerPrefs.SetInt("money", money);
            enemySpawnTime = 5f;
            enemySpawnTimeFactor = 5f;
            destroyAll("turret");
            destroyAll("bullet");
            player.position = new Vector2(0,5);
            // Lives refill two seconds later, not at once.
            StartCoroutine(resetPlayerLives());
        }

        if (playing) {
		    if (Time.time - lastEnemyTime > enemySpawnTime) {
			    spawnEnemy();
                // The next interval is a random 0.4 to 1 times the factor, and the factor falls by
                // 2% per spawn. After ten spawns it is 5*0.98^10 ≈ 4.09, so gaps range from about
                // 1.63 to 4.09 seconds.
                enemySpawnTime = Random.Range(0.4f, 1f) * enemySpawnTimeFactor;
                enemySpawnTimeFactor *= 0.98f;
			    lastEnemyTime = Time.time;
            }
            scoreText.text = "Score = " + score;
        }
        moneyText.text = "= " + money;
    }

    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.tag.Equals("Player")) {
            playing = true;
        }
    }

    private void destroyAll(string t) {
        GameObject[] gos = GameObject.FindGameObjectsWithTag(t);
        foreach (GameObject go in gos) {
            Destroy(go);
        }
    }

    public static void IncrementScore(int inc) {
        score += inc;
    }

    public static void Die() {
        dead = true;
        // If Player.DesiredOrientation is -1 at death, gravity is switched once more.
        if (Player.DesiredOrientation == -1) {
            SwitchGravity();
        }
    }

    IEnumerator resetPlayerLives() {
        yield return new WaitForSeconds(2.0f);
        Player.numLives = Player.maxLives;
    }

    public static void SwitchGravity() {
        // A direction of 1 gives gravity -9.81 on y; -1 gives +9.81.
        GravityDirection = -GravityDirection;
        Physics2D.gravity = new Vector2(0, GravityDirection * -9.81f);
        Player.Flip();
    }

    /// <summary>
    /// Destroys the same "bullet"-tagged objects that the round reset clears.
    /// </summary>
    public static void KillAllCoins() {
        GameObject[] objs = GameObject.FindGameObjectsWithTag("bullet");
        foreach (GameObject go in objs) {
            Destroy(go);
        }
    }

    private void spawnEnemy() {
        int dir = Random.Range(0, 4);
        // Turret types 0, 1 and 2 each have a 30% chance and type 3 has 10%.
        int chance = Random.Range(0, 100);
        int type;
        if (chance < 30) {
            type = 0;
        } else if (chance < 60) {
            type = 1;
        } else if (chance < 90) {
            type = 2;
        } else {
            type = 3;
        }
        
        float x = 0, y = 0, z = 0;
        // Each direction picks an edge of the play area and a rotation for the turret at that
        // edge.
        switch (dir) {
            case 0:
                x = 8 + Random.Range(0.0f, 7.0f);
                y = 9;
                z = 180;
                break;
            case 1:
                x = 8 + Random.Range(0.0f, 7.0f);
                y = -8.811f;
                z = 0;
                break;
            case 2:
                x = 17.23f;
                y = Random.Range(-7.0f, 7.0f);
                z = 90;
                break;
            case 3:
                x = 5.819f;
                y = Random.Range(-4.5f, 7.0f);
                z = -90;
                break;
        }
        //clear out turrets in arraylist that have been removed
        for (int i = turrets.Count - 1; i > -1; i--) {
            // A destroyed Unity object compares equal to null, so this removes turrets that were
            // destroyed elsewhere.
            if (turrets[i].Equals(null)) {
                turrets.RemoveAt(i);
            }
        }
        
        if (turrets.Count >= maxTurrets) {
            return;
        }

        //if a turret is in the way of new turret, destroy new turret
        for (int i = 0; i < turrets.Count; i++) {
            Transform t = (Transform)turrets[i];
            // If the new spot is within 2 units of an existing turret on both axes, the method
            // calls itself again to try a new random spot.
            if (x > t.position.x - 2 && x < t.position.x + 2 && y > t.position.y - 2 && y < t.position.y + 2) { 
                spawnEnemy();
                return;
            }
        }
        
        Transform turret = Instantiate(turretPrefabs[type]);
        turret.Rotate(0, 0, z);
        turret.position = new Vector2(x, y);
        turrets.Add(turret);
    }

    void OnApplicationQuit() {
        print("quiting");
        // PlayerPrefs values set during play are written to disk here.
        PlayerPrefs.Save();
    }
}
