/*
 * A projectile that, on touching the player, flips gravity through GameLogic, adds 50 points,
 * plays the switch sound and removes itself. Any other hit sets its gravity to 1.5 and gives it a
 * small random push. Ground, turret and wall hits each play their own sound.
 */
using UnityEngine;

public class AntigravBullet : MonoBehaviour {

    bool onGround;
    public Sprite bulletSprite;
    public float lifeSpan = 7.0f;
    float startTime;

    public AudioClip fire;
    public AudioClip coin;
    public AudioClip coinWall;
    public AudioClip switchGrav;

    // Use this for initialization
    void Start() {
        GetComponent<SpriteRenderer>().sprite = bulletSprite;
        SoundManager.instance.play(this.fire);
    }

    // Update is called once per frame
    void Update() {
        // Only a ground hit sets onGround, so a bullet that never lands is not removed here.
        if (onGround && Time.time - startTime > lifeSpan)
        {
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            GameLogic.SwitchGravity();
            GameLogic.IncrementScore(50);
            SoundManager.instance.play(switchGrav);
            Destroy(gameObject);
        }
        else
        {
            GetComponent<Rigidbody2D>().gravityScale = 1.5f;
            GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f)));
        }
        if (coll.gameObject.tag == "ground")
        {
            onGround = true;
            GetComponent<Rigidbody2D>().gravityScale = 1.5f;
            // Each later ground hit resets startTime, so the lifeSpan countdown restarts on every
            // bounce.
            startTime = Time.time;
        }
        if (coll.gameObject.tag == "ground" || coll.gameObject.tag == "turret")
        {
            SoundManager.instance.play(coin);

        }
        else if (coll.gameObject.tag == "wall")
        {
            SoundManager.instance.play(coinWall);

        }
    }
}
