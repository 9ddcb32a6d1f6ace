/*
 * Component with a parteffect slot that checks whether a collision is with a GROUND-tagged object.
 */
using UnityEngine;

public class hAMMER : MonoBehaviour
{

    public GameObject parteffect;
    
    void Start()
    {
        
    }

   
    void Update()
    {
        
    }
    void OnCollisionEnter(Collision collision)
    {
      
        if (collision.gameObject.tag=="GROUND")
        {
        }
    }
}
