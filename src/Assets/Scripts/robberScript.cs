/*
 * Drives the robber from trigger zones. moveRight and moveLeft set direction and facing, moveUp
 * makes it jump whenever grounded, and moveGoal stops the jumping after the next jump. FixedUpdate
 * turns direction into horizontal velocity with the player's speed ramp and runs the end
 * countdowns. Colliding with the Player shows the victory objects and counts down to the next
 * level; a helicopter trigger shows the lose objects and counts down to a reload. Either way the
 * robber is hidden by scaling it to zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class robberScript: MonoBehaviour
{
    //boolean to use for animation
    public float robberDirection; 
    public bool robberJump;
    public bool goalReached;

    public GameObject victoryTar;
    public GameObject victoryText;
    public GameObject loseTar;
    public GameObject loseText;

    /// <summary>
    /// Countdowns in physics steps: at Unity's default 0.02 s fixed step, 150 steps is about 3 s,
    /// and they stall while timeScale is 0.
    /// </summary>
    private float endTimer = 150.0f;
    private float restartTimer = 150.0f;
    /// <summary>
    /// Used as flags: the win or lose handler sets one to 1 to start its countdown.
    /// </summary>
    private float levelEnd;
    private float levelRestart;

    private float maxSpeed = 6.0f;

    private float speed; 
    private Rigidbody2D rb2D;

    private float minThrust = 3000.0f;
    private float thrust;


    //raycast for jumps
    private bool isGrounded;
    public Transform isGroundedChecker;
    public float checkGroundRadius;
    public LayerMask groundLayer;
    public Vector3 jumpBoxOffset;
    public Vector2 jumpBoxSize;
    public SpriteRenderer spriteRenderer;



    // Start is called before the first frame update
    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
        thrust = minThrust;
    }

    // Update is called once per frame
    void Update()
    {
        Jump();
    }

    private void FixedUpdate() {
        Move();
        if (levelEnd == 1)
        {
            if (endTimer > 0)
            {
                endTimer--;
            }
            if (endTimer <= 0)
            {
                // Maps each level name to the next scene, ending at Credits.
                if(SceneManager.GetActiveScene().name == "Level1") {
                    SceneManager.LoadScene("Level2");
                }
                if (SceneManager.GetActiveScene().name == "Level2")
                {
                    SceneManager.LoadScene("Level3");
                }
                if (SceneManager.GetActiveScene().name == "Level3")
                {
                    SceneManager.LoadScene("Level4");
                }
                if (SceneManager.GetActiveScene().name == "Level4")
                {
                    SceneManager.LoadScene("Credits");
                }


            }

        }
        if (levelRestart == 1)
        {
            if (restartTimer > 0)
            {
                restartTimer--;
            }
            if (restartTimer <= 0)
            {
                SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
            }

        }
    }

    private void Move()
    {
        float x = 0.0f;
        float Hinput = robberDirection;

        //set max directions- dont want him to move diagonally
        if (robberDirection > 1)
        {
            // Hinput has already been read, so the clamp limits the value used on later steps to
            // the range -1 to 1.
            robberDirection = 1;
        }
        if (robberDirection < -1)
        {
            robberDirection = -1;
        }

        if (Hinput > 0 || Hinput < 0)
        {
            //build up to max speed
            if (speed < maxSpeed)
            {
                speed += 0.5f;
            }
            else
            {
                speed = maxSpeed;
            }
        }

        //gradular stop player when no input is detected
        if (Hinput == 0 && speed > 1)
        {
            // Decays by 0.5 per step and stops at 1, so from 6 it takes 10 idle steps; with
            // direction 0 the velocity is already zero.
            speed -= 0.5f;
        }


        //attach axis input and speed variable to x
        x = Hinput * speed;
        rb2D.velocity = new Vector2(x, rb2D.velocity.y);

    }
        private void Jump()
        {
            //grounded and space keys active == jump
            if (robberJump && CheckIfGrounded() == true)
            {
                // Runs from Update; robberJump stays true, so the robber jumps each time it is
                // grounded until a goal trigger has been hit.
                rb2D.AddForce(transform.up * thrust);
                soundManager.PlaySound(soundManager.Sound.RobberJump);


                //reset the thrust variable so they player can't flyyy
                thrust = minThrust;

                //return to default state once he touches yourself part
                if (goalReached == true)
                {
                    robberJump = false;
                    goalReached = false;
                }

            }
        }

    public bool CheckIfGrounded() {
        // Same ground test as the player: an unrotated box at the checker minus jumpBoxOffset,
        // tested against groundLayer.
        if(Physics2D.OverlapBox(isGroundedChecker.position-jumpBoxOffset, jumpBoxSize, 0, groundLayer)!=null) {
            isGrounded = true;
        } else {
            isGrounded = false;
        }
        return isGrounded;
    }

    void OnTriggerEnter2D(Collider2D col) 
    { 
        if (col.gameObject.tag == "moveRight" && col.gameObject.tag != "Player") 
        {
            // Each tag check is independent; facing uses the player's scale convention, -1 for
            // right.
            robberDirection = 1;
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        if (col.gameObject.tag == "moveUp" && col.gameObject.tag != "Player") 
        {
            robberJump = true;
        }
        if (col.gameObject.tag == "moveGoal" && col.gameObject.tag != "Player") 
        { 
            goalReached = true;
        }
        if (col.gameObject.tag == "moveLeft" && col.gameObject.tag != "Player") 
        {
            robberDirection = -1;
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (col.gameObject.tag == "helicopter" && col.gameObject.tag != "Player")
        {
            loseTar.SetActive(true);
            loseText.SetActive(true);
            soundManager.PlaySound(soundManager.Sound.Lose);
            levelRestart = 1;
            // Zero scale hides the robber while the restart countdown runs.
            transform.localScale = new Vector3(0f, 0f, 0f);
        }
    }
    void OnCollisionEnter2D(Collision2D col) 
    {
        if (col.gameObject.tag == "Player")
        {
            victoryTar.SetActive(true);
            victoryText.SetActive(true);
            soundManager.PlaySound(soundManager.Sound.Victory);
            // Victory comes from a physical collision with the Player, unlike the trigger zones
            // above.
            levelEnd = 1;
            transform.localScale = new Vector3(0f, 0f, 0f);
        }
    }
}
