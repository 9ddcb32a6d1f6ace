/*
 * Spawns a ball at pos every 1.5 seconds, pushes it along -pos.right, and destroys it after one
 * second. insttime starts at 0, so the first ball appears on the first frame.
 */
using UnityEngine;

public class ballinsst : MonoBehaviour

{
    public Transform pos;
    public Rigidbody ball;
    float insttime;
    public float speed;
    void Start()
    {
        
    }

   
    void Update()
    {
        insttime-= Time.deltaTime;
        if (insttime<= 0f)
        {

            Rigidbody ball1 = Instantiate(ball, pos.position, transform.rotation);
            ball1.AddForce(-pos.right * speed);
            insttime = 1.5f;
            Destroy(ball1.gameObject, 1f);
        }
       

    }

    
}
