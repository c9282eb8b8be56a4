/*
 * Moves the player body: device tilt sets horizontal speed, each new touch jumps until
 * maxJumpCount jumps are used, and landing on ground or a turret resets that count. Flip starts a
 * 180 degree turn that Update completes over several frames. updateStats reads the stats from
 * PlayerPrefs levels saved by the upgrade shop. Lives, orientation and the latest position are
 * static, so other scripts such as bullet can use them without a reference to the instance.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    private float speed;
    private int jumpForce;
    private int jumpForceNotAffectedByGravity;
    private int maxJumpCount;
    // Stats
    public float[] speeds;
    public float[] jumpForces;

    static public int maxLives;
    static public int numLives;

    bool hasBoughtShield;
    float shieldTime;
    bool shieldEnabled;

    private GameObject shield;

    public Texture2D bulletSprite;

    public AudioClip jump;


    static public int DesiredOrientation = 1; // should face forwards to start
    static public int ActualOrientation = 1; // punter should face forwards to start
    /// <summary>
    /// Starts true so no rotation runs until Flip clears it; true means the last requested turn has
    /// finished.
    /// </summary>
    private static bool isFlipped = true;
    private AudioClip deathSound;
    private int jumpCount;

    public Rigidbody2D player;
    public static Vector3 pos;

    // Use this for initialization
    void Start()
    {
        updateStats();

        
    }


    // Update is called once per frame
    void Update()
    {

        pos = transform.position;
        //update speed
        player.velocity = new Vector2(Input.acceleration.x * 2 * speed, player.velocity.y);


        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (jumpCount < maxJumpCount)
                {
                    jumpForce = GameLogic.GravityDirection == 1 ? jumpForceNotAffectedByGravity : -jumpForceNotAffectedByGravity;
                    SoundManager.instance.play(jump);
                    player.velocity = new Vector2(player.velocity.x, 0);
                    player.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
                    jumpCount++;
                }
            }
        }


        if (!isFlipped)
        {
            if (DesiredOrientation == -1)
            {
                transform.Rotate(Vector3.back * Time.deltaTime * -300);
                // The turn runs at 300 degrees per second; once z passes 180 it snaps to exactly
                // 180 and the flip is marked done.
                if (transform.eulerAngles.z > 180 )
                {
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 180);
                    ActualOrientation = -1;
                    isFlipped = true;
                }
            }
            else
            {
                // This turn goes through decreasing angles; when z passes 0 it wraps to near 360,
                // which is above 180, so the same test catches the end of the turn and snaps it to
                // 0.
                transform.Rotate(Vector3.back * Time.deltaTime * 300);
                if (transform.eulerAngles.z > 180 )
                {
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
                    ActualOrientation = 1;
                    isFlipped = true;
                }
            }
        }
        
        
    }

    static public Vector3 getPos()
    {
        return pos;
    }
    public void updateStats()
    {
        // Each saved stat level is used as an index into speeds or jumpForces, so it must be below
        // that array's length.
        speed = speeds[PlayerPrefs.GetInt("speedStatsstate")];
        // Kept unsigned; Update gives jumpForce the sign of the gravity direction at each jump.
        jumpForceNotAffectedByGravity = (int)jumpForces[PlayerPrefs.GetInt("jumpHeightstate")];
        jumpForce = jumpForceNotAffectedByGravity;
        maxJumpCount = PlayerPrefs.GetInt("jumpCountstate");
        maxLives = PlayerPrefs.GetInt("LifeCountstate");
        numLives = maxLives;

    }

    void enableShield()
    {
        shieldEnabled = true;
        Instantiate(shield.GetComponent<Transform>());

    }

    static public void LoseLife()
    {
        AreaSense.ShakeCamera(1f);
        Handheld.Vibrate();
        // At numLives 0 the next hit ends the game, so the player survives maxLives hits and dies
        // on the one after.
        if (numLives != 0)
        {
            numLives--;
            print(numLives);
        }
        else
        {
            GameLogic.Die();
        }
    }

    static public void Flip()
    {
        DesiredOrientation = -DesiredOrientation;
        isFlipped = false;
    }

    //detect collision with ground, reset jump counter to allow more jumps
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "ground" || coll.gameObject.tag == "turret")
        {
            jumpCount = 0;
        }
    }
}
