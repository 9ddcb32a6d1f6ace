/*
 * Moves the player forward while it is grounded and run is set. Pressing the mouse button stops
 * the player and releasing it resumes. Tagged colliders change its state: JUMP launches it,
 * OBSTACLES frees the body and starts respawn, CHECKPOINT enables that object's animator, and
 * FINISH hands off to UImanager and disables this component. run is shared with UImanager, which
 * sets it in taptostart.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class playerm : MonoBehaviour
{
    public float speed=20;
    private Animator anim;
    public Vector3 startpos;
    private Rigidbody RB;
    public bool run = true;
    private UImanager UM;
    private Checkpoint CP;
    public bool onground;


    
    void Start()
    {
        CP = FindObjectOfType<Checkpoint>();


        anim = GetComponent<Animator>();
        // The animator shows running from the start, while movement still waits for onground.
        anim.SetBool("RUN", true);

        RB = GetComponent<Rigidbody>();
        startpos = transform.position;
        UM = FindObjectOfType<UImanager>();
    }

    
    void Update()
    {
        // Input is read only while grounded, so a press or release during a jump is missed.
        if (onground == true)
        {
            if (run == true)
            {
                transform.Translate(Vector3.forward * Time.deltaTime * speed);
            }

            if (Input.GetMouseButtonDown(0))
            {
                run = false;
                anim.SetBool("RUN", false);
            }
            // While knocked down (animator off) a release doesn't resume; respawn does.
            else if (Input.GetMouseButtonUp(0) && anim.enabled)
            {


                anim.SetBool("RUN", true);
                run = true;
            }
        }  
    }
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "FINISH")
        {


            UM.rankpanels();
            UM.ranktext();
            // The completion panel and interstitial follow 1.5 seconds later, through Invoke by
            // method name.
            UM.Invoke("levecplt",1.5f);
            run = false;
            // Off after the finish, so no later press or release moves the player.
            enabled = false;
            anim.SetTrigger("Dance");
            camanim();

        }



        if (other.gameObject.tag == "CHECKPOINT")
        {

            other.gameObject.GetComponent<Animator>().enabled = true;

        }
        if (other.gameObject.tag == "JUMP")
        {
           
            onground = false;
            // Velocity is replaced with 6 up and 7 along world +Z.
            RB.velocity = new Vector3(0, 6f, 7f);
            anim.SetTrigger("JUMP");
        }

      
        // Obstacles are handled both here as triggers and in OnCollisionEnter, and either path
        // starts respawn.
        if (other.gameObject.tag == "OBSTACLES")
        {
            RB.constraints = RigidbodyConstraints.None;
            run = false;
            anim.enabled = false;
            StartCoroutine(respawn());
        }

        
    }
    void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.tag == "OBSTACLES")
        {
            RB.constraints = RigidbodyConstraints.None;
            run = false;
            anim.enabled = false;
            StartCoroutine(respawn());
        }
        if (collision.gameObject.tag == "GROUND")
        {
            onground = true;
        }


       
   
        
    }
    System.Collections.IEnumerator respawn()
    {

        yield return new WaitForSeconds(2f);

        transform.position = startpos;
        transform.rotation = Quaternion.identity;
        // Position stays frozen for one second after the reset, and X and Z rotation stay locked
        // throughout to keep the player upright.
        RB.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
        anim.enabled = true;
        RB.velocity = Vector3.zero;
        yield return new WaitForSeconds(1f);
        anim.enabled = true;
        anim.SetBool("RUN", true);
        RB.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;

        run = true;
    }
    private void camanim()
    {
       // Requires the main camera to have a parent with an Animator, which this enables.
       GameObject.FindWithTag("MainCamera").transform.parent.GetComponent<Animator>().enabled = true;

    }
}
