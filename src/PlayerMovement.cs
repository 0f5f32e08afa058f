/*
 * Moves a 2D player: FixedUpdate sets horizontal velocity from the Horizontal axis, and Update
 * applies an impulse jump only while grounded. Each place that sets an Animator flag also clears
 * the others, so at most one of walking, jumping or falling is on. Touching a Floor collider
 * allows jumping again. Triggers reload scene 0 on DeadZone, widen the player's light and play a
 * sound on Collectable, and play another sound on Fakenews, destroying those pickups.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Experimental.Rendering.Universal;

public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// Cleared on jump and set again only by a collision with a Floor-tagged object.
    /// </summary>
    public bool isGrounded;  
    public float jumpForce;
    public float speed;
    Rigidbody2D rb;
    public float customLightOuterRadius = .3f;
    public Light2D lightPlayer;
    public AudioSource audioFake;
    public AudioSource audioGood;

    public Animator animator;
    public GameObject rootAnimation;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        
        animator.SetBool("isJumping", false);
        animator.SetBool("isFalling", false);
        animator.SetBool("isWalking", false);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("Jump") && isGrounded == true)
        {
         animator.SetBool("isJumping", true);
        animator.SetBool("isFalling", false);
        animator.SetBool("isWalking", false);
            // An impulse changes vertical velocity at once by jumpForce divided by the body's
            // mass.
            rb.AddForce(Vector2.up * jumpForce, ForceMode2D.Impulse);
            isGrounded = false;
        }
    }

    private void FixedUpdate()
    {
        float x = Input.GetAxis("Horizontal"); // devuelve -1 si se pulsa A o la flecha izda. Devuelve 1 si se pulsa D o la flecha der. devuelve 0 si no se pulsa ninguno de los botones.
        
    // With no input, horizontal velocity is not reset here.
    if( x!= 0)
    {
        if(x<0)
        {
                Debug.Log("izq" );
        } else {
                Debug.Log("der" );
        }
        // Keeps the current vertical velocity so jumps and falls carry on; for example, x of 0.5
        // with speed 6 gives 3 units per second.
        Vector3 movement = new Vector3(x * speed, rb.velocity.y, 0.0f);
        rb.velocity = movement;
        animator.SetBool("isJumping", false);
        animator.SetBool("isFalling", false);
        animator.SetBool("isWalking", true);
    }


    }


    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Floor")
        {
            isGrounded = true;  
            animator.SetBool("isJumping", false);
            animator.SetBool("isFalling", false);
            animator.SetBool("isWalking", false);
        }
          
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
      if(collision.gameObject.tag == "DeadZone")
      {
        SceneManager.LoadScene(0);
      }

      if(collision.gameObject.tag == "Collectable")
      {
        // Each pickup widens the light by customLightOuterRadius, 0.3 by default.
        lightPlayer.pointLightOuterRadius += customLightOuterRadius;
        audioGood.Play();
        Destroy(collision.gameObject);
      }

      if(collision.gameObject.tag == "Fakenews")
      {
        audioFake.Play();
        Destroy(collision.gameObject);
      }
    }

}
