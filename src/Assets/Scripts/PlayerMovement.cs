/*
 * Drives the player: horizontal running with a speed ramp, grounded jumps, and a mid-air
 * slow-motion aim that freezes time and then launches the player toward the mouse. Update runs the
 * mouse slowdown state and jumping, while FixedUpdate sets horizontal velocity. The pause,
 * inputActive and hasTouchedGround flags link these paths. A slowdown can start only after
 * CheckIfGrounded has seen ground, and a launch keeps its horizontal velocity until horizontal
 * input returns. R and a death trigger reload the scene; Escape quits.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    private float maxSpeed = 6.0f;

    private float speed;
    private Rigidbody2D rb2D;

    private float maxThrust = 3000.0f;
    private float minThrust = 2000.0f;
    private float thrust;

    /// <summary>
    /// Move writes horizontal velocity only while this is true; Shoot clears it and any horizontal
    /// input sets it again.
    /// </summary>
    private bool inputActive = true;
    public bool walking;

    //slowdown variables
    private Bloom bloomLayer;
    private GameObject arrow;
    public GameObject paused, unpaused;
    private float pauseCooldown;
    private float mag;
    private bool pause;
    /// <summary>
    /// Gate for starting a slowdown: it is cleared when a slowdown starts or a launch fires, and
    /// set back to true only inside CheckIfGrounded when ground is found.
    /// </summary>
    private bool hasTouchedGround = true;

    //raycast for jumps
    private bool isGrounded;
    public Transform isGroundedChecker;
    public float checkGroundRadius;
    public LayerMask groundLayer;
    public Vector3 jumpBoxOffset;
    public Vector2 jumpBoxSize;

    //animations
    private Animator anim;

    //rotate play
    private Vector2 direction;
    Vector3 mouse_pos;
    public Transform target;
    Vector3 object_pos;
    public float angle;
    
    // Start is called before the first frame update
    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
        thrust = minThrust;

        //slowdown
        mag = rb2D.velocity.magnitude;
        GameObject postPro = GameObject.FindWithTag("postVol");
        arrow = GameObject.Find("arrow");
        postPro.GetComponent<PostProcessVolume>().profile.TryGetSettings(out bloomLayer);

        //animation
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        Pause();
        Jump();
        
        //if flip, flip arrow
        if(transform.localScale.x < 0) {
            // While the player's x scale is negative, which Move sets for rightward movement, the
            // arrow's x scale is negated again on every frame.
            arrow.transform.localScale = new Vector3(arrow.transform.localScale.x* -1, arrow.transform.localScale.y, arrow.transform.localScale.z);
        }

        if (Input.GetKeyDown(KeyCode.R)) {
            SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        }
        if (Input.GetKeyDown(KeyCode.Escape)) {
            Application.Quit();
        }
    }

    private void FixedUpdate() {
        Move();

        //pause timer
        if(pauseCooldown>0 && CheckIfGrounded()) {
            pauseCooldown -= .1f;
        }
    }

    private void Move()
    {
        float x = 0.0f;
        float Hinput = Input.GetAxisRaw("Horizontal");

        //animation walk
        if(Hinput > 0 && (anim.GetCurrentAnimatorClipInfo(0)[0].clip.name != "DetectWalk" || transform.localScale.x > 0)) {
            //facing right
            transform.localScale = new Vector3(-1f, 1f, 1f);
            // The walk clip restarts at 25% and a step sound plays only on turning or when another
            // clip is showing; this reads the first clip of layer 0, so that layer must always
            // have one.
            anim.Play("Base Layer.DetectWalk", 0, 0.25f);
            soundManager.PlaySound(soundManager.Sound.PlayerStep);
        } 
        if(Hinput < 0 && (anim.GetCurrentAnimatorClipInfo(0)[0].clip.name != "DetectWalk" || transform.localScale.x < 0)) {
            //facing left
            transform.localScale = new Vector3(1f, 1f, 1f);
            anim.Play("Base Layer.DetectWalk", 0, 0.25f);
            soundManager.PlaySound(soundManager.Sound.PlayerStep);
        } 

        //Player movement code if A or D is being pressed
        if (Hinput >0|| Hinput<0)
        {
            inputActive = true;
            
            if (inputActive)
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


            
        }

        //gradular stop player when no input is detected
        if (Hinput == 0 && speed > 1)
        {
            // No input already gives zero horizontal velocity, so this decay only sets the
            // starting speed when input resumes: from 6, two idle steps leave 4 and the next press
            // moves at 4.5; the decay stops at 1.
            speed -= 1;
            anim.Play("Base Layer.DetectIdle", 0, 0.25f);
            
        }


        //attach axis input and speed variable to x
        if (inputActive == true)
        {
            x = Hinput * speed ;
            // Vertical velocity is kept, so gravity and jumps are unaffected; while inputActive is
            // false, the velocity from Shoot carries on.
            rb2D.velocity = new Vector2(x, rb2D.velocity.y);
        }
    }

    private void Jump()
    {
        //grounded and space keys active == jump
        if (Input.GetKeyDown(KeyCode.Space) && CheckIfGrounded()==true)
        {
            rb2D.AddForce(transform.up * thrust);
            soundManager.PlaySound(soundManager.Sound.PlayerJump);
        }
    }

    public bool CheckIfGrounded() {
        // Unrotated box at the checker position minus jumpBoxOffset, tested against groundLayer
        // only; a hit also re-arms hasTouchedGround for the next slowdown.
        if(Physics2D.OverlapBox(isGroundedChecker.position-jumpBoxOffset, jumpBoxSize, 0, groundLayer)!=null) {
            isGrounded = true;
            hasTouchedGround = true;
        } else {
            isGrounded = false;
        }
        return isGrounded;
    }

    private void Pause() {

        void Shoot() {
            // Velocity is zeroed before the impulse, so the launch does not depend on how the
            // player was moving.
            mag = rb2D.velocity.magnitude;
            rb2D.velocity = new Vector3(0, 0);

            mouse_pos= Input.mousePosition;
            mouse_pos.z = 5.23f;
            object_pos = Camera.main.WorldToScreenPoint(target.position);
            mouse_pos.x = mouse_pos.x - object_pos.x;
            mouse_pos.y = mouse_pos.y - object_pos.y;
            angle = Mathf.Atan2(mouse_pos.y, mouse_pos.x) * Mathf.Rad2Deg;
            // Unit vector toward the mouse: a mouse up and right at 45 degrees gives about (0.707,
            // 0.707), and the impulse below becomes about (70.7, 70.7).
            direction = new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad));

            rb2D.AddForce(direction * new Vector2(100, 100), ForceMode2D.Impulse);

            inputActive = false;
        }
        
        // A click on the ground changes nothing; only an airborne click with hasTouchedGround set
        // starts the slowdown.
        if(Input.GetMouseButtonDown(0) && (pause == false) && hasTouchedGround){
            //touching ground
            if(CheckIfGrounded() == true)
            {
                pause = false;
                hasTouchedGround = true;
            }
            else{
                pause = true;
                //slowdown arrow appears
                arrow.transform.localScale = new Vector3(.5f, .5f, 0);
                soundManager.PlaySound(soundManager.Sound.Slowdown);
                hasTouchedGround = false;   
            }
            
        }

        if(Input.GetMouseButtonUp(0) && (pause == true)){
            Shoot();
            soundManager.PlaySound(soundManager.Sound.Resume);

            pause = false;
            //update time and run slowmo
            Time.timeScale = .01f;
            hasTouchedGround = false;
        }
        
        if(pause == true && CheckIfGrounded() == false){
            unpaused.SetActive(false);
            paused.SetActive(true);
            
            if(Time.timeScale > .01){
                // Shrinks by 10% per frame, so from 1 it reaches 0.01 or below after 44 frames,
                // while bloom and the arrow grow toward their caps of 10 and 1.
                Time.timeScale *= .9f;

                //increase bloom
                if(bloomLayer.intensity <= 10f) {
                    bloomLayer.intensity.value *= 1.05f;
                } else if(bloomLayer.intensity >= 10f){
                    bloomLayer.intensity.value = 10f;
                }

                //increase arrow size
                if(arrow.transform.localScale.x < 1) {
                    arrow.transform.localScale = arrow.transform.localScale * 1.05f;
                } else if(arrow.transform.localScale.x >= 1f) {
                    arrow.transform.localScale = new Vector3(1f, 1f, 0);
                }
                
            }
            if(Time.timeScale <= .01){
                // Stop plays only on the frame that time actually freezes; after that timeScale is
                // 0 and FixedUpdate does not run until release.
                if(Time.timeScale > 0) soundManager.PlaySound(soundManager.Sound.Stop);
                Time.timeScale = 0;
                bloomLayer.intensity.value = 10f;
                arrow.transform.localScale = new Vector3(1f, 1f, 0);
            }
        }
        if(pause == false){
            //game unpaused

            unpaused.SetActive(true);
            paused.SetActive(false);
            
            if(Time.timeScale < 1){
                Time.timeScale *= 2f;

                //reduce bloom
                if(bloomLayer.intensity > 7) {
                    // Bloom eases back by a factor of 1.05 per frame to a floor of 7, then is set
                    // to 9 once full speed returns.
                    bloomLayer.intensity.value = bloomLayer.intensity.value /1.05f;
                } else if(bloomLayer.intensity <= 7f){
                    bloomLayer.intensity.value = 7f;
                }

                //decrease arrow size
                if(arrow.transform.localScale.x > 0) {
                    arrow.transform.localScale = arrow.transform.localScale / 1.05f;
                } else if(arrow.transform.localScale.x <= 0f) {
                    arrow.transform.localScale = new Vector3(0f, 0f,  0);
                }
            }
            if(Time.timeScale > 1){
                Time.timeScale = 1;
                bloomLayer.intensity.value = 9f;
                arrow.transform.localScale = new Vector3(0f, 0f, 0);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "death")
        {
            SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        }
        
    }

}
