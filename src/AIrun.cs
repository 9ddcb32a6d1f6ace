/*
 * Drives an AI runner that moves along its local forward at a random speed while grounded and
 * unblocked. A ray cast ahead of it pauses the runner while something is within five units. Tagged
 * colliders change its state: JUMP launches it, FINISH stops it and plays the dance, and OBSTACLES
 * knocks it loose and starts respawn. The go flag gates all movement and is shared by the trigger,
 * collision and respawn paths.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AIrun : MonoBehaviour
{
    public float speed;
    private Animator anim;
    public Vector3 startpos;
    private Rigidbody RB;
    public bool aisrun =true;
    private Checkpoint CHPT;
    public bool go=true;
    private bool aionground;





    private void Start()
    {



        // Each runner draws its own speed between 2 and 8 units per second.
        speed = Random.Range(2f, 8f);

        anim = GetComponent<Animator>();

        RB = GetComponent<Rigidbody>();
        
        // Respawn returns here, so the position is captured before any movement.
        startpos = transform.position;

    }

    private void Update()
    {
        if (go==true)
        {
            airun();
        }
    }

    private void airun()
    {

        // aionground starts false, so the runner stays put until its first GROUND collision; a
        // JUMP clears it again until landing.
        if (aionground==true)
        {
            RaycastHit hit;
            // Casts along world +Z from one unit above the pivot; any hit within 5 units halts the
            // runner for this frame.
            if (Physics.Raycast(transform.position + new Vector3(0f, 1, 0f), Vector3.forward, out hit, 5f))
            {
                aisrun = false;

                Debug.DrawRay(transform.position + new Vector3(0f, 1, 0f), Vector3.forward * hit.distance, Color.blue);

                anim.SetBool("AIRun", false);
                return;
            }
            else
            {


                // On the first clear frame after a block, only the flag is reset and movement
                // waits one more frame.
                if (aisrun == false)
                {
                    aisrun = true;

                    return;
                }
            }

            if (aisrun == true)
            {

                anim.SetBool("AIRun", true);

                transform.Translate(Vector3.forward * Time.deltaTime * speed);
               
            }
            
        }
      


    }
    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "FINISH")
        {
            go = false;
            anim.SetTrigger("DANCE");
            
        }
        if (other.gameObject.tag == "JUMP")
        {
            aionground = false;
            // Velocity is replaced, not added: 6 up and 7 along world +Z.
            RB.velocity = new Vector3(0, 6f, 7f);
            anim.SetTrigger("JUMP");
        }

       
        

    }
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "OBSTACLES")
        {
           
            go = false;
            anim.enabled = false;
            RB.constraints = RigidbodyConstraints.None;
            StartCoroutine(respawn());
        }
        if (collision.gameObject.tag == "GROUND")
        {
            aionground = true;
        }

    }
    System.Collections.IEnumerator respawn()
    {

        yield return new WaitForSeconds(2f);
       
        transform.position = startpos;
        transform.rotation = Quaternion.identity;
        RB.velocity = Vector3.zero;
        // Position stays frozen for one second after the reset, until the animator is back on and
        // go is set.
        RB.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationZ;

        yield return new WaitForSeconds(1f);
       
        anim.enabled = true;
        RB.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
      

        go = true;
        

    }

}
