/*
 * A turret shot that starts deadly and turns into a coin when it hits the ground. While deadly,
 * touching the player clears coins and costs a life, a wall bounces it, and a shield absorbs it
 * for a point. As a coin, the player collects it for 1 point or the shield for 2, and it
 * disappears coinLifeSpan seconds after landing. While the coin magnet is on, coins within 6 units
 * are pulled toward the player's last stored position.
 */
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.SceneManagement;

public class bullet : MonoBehaviour
{

    public Sprite coinSprite;
    public Sprite bulletSprite;
    public bool isDeadly { get; set; }
    float coinStartTime;
    public AudioClip fire;
    public AudioClip coin;
    public AudioClip coinWall;
    float coinLifeSpan = 5.0f;

    // Use this for initialization
    void Start()
    {
        isDeadly = true;
        GetComponent<SpriteRenderer>().sprite = bulletSprite;
        SoundManager.instance.play(fire);
    }

    // Update is called once per frame
    void Update()
    {
        if (!isDeadly)
        {
            if (coinMagnet.IsEnabled())
            {
                if ((GetComponent<Transform>().position - Player.getPos()).magnitude < 6)
                {
                    // The pull points from the coin toward the player with its vertical part
                    // doubled, e.g. a player straight below gives a force of (0, -2) each frame.
                    transform.GetComponent<Rigidbody2D>().AddForce(new Vector2((GetComponent<Transform>().position - Player.getPos()).normalized.x * -1, (GetComponent<Transform>().position - Player.getPos()).normalized.y * -2), ForceMode2D.Force);
                }
                
            }
            
            // The coin's lifetime counts from landing, not from firing, because coinStartTime is
            // set only in the ground case.
            if (Time.time - coinStartTime > coinLifeSpan)
            {
              
                Destroy(gameObject);
            }
        }
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (!isDeadly)
        {
            switch (coll.gameObject.tag)
            {

                case "Player":
                    GameLogic.IncrementScore(1);
                    Destroy(gameObject);
                    break;
                case "shield":
                    GameLogic.IncrementScore(2);
                    Destroy(gameObject);
                    break;
                case "ground":
                    SoundManager.instance.play(coin);
                    break;
            }
        }
        else if (isDeadly)
        {
            switch (coll.gameObject.tag)
            {
                case "Player":
                    GameLogic.KillAllCoins();
                    Player.LoseLife();
                    break;
                case "shield":
                    GameLogic.IncrementScore(1);
                    Destroy(gameObject);
                    break;
                case "wall":
                    GetComponent<Rigidbody2D>().gravityScale = 1.5f;
                    GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f)));
                    SoundManager.instance.play(coinWall);
                    break;
                // Landing on ground is the only way a deadly bullet becomes a coin, and it starts
                // the clock that Update checks.
                case "ground":
                    GetComponent<Rigidbody2D>().gravityScale = 1.5f;
                    GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f)));
                    isDeadly = false;
                    GetComponent<SpriteRenderer>().sprite = coinSprite;
                    SoundManager.instance.play(coin);
                    coinStartTime = Time.time;
                    break;


            }
        }
    }
}
