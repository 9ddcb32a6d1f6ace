/*
 * Spins the object about its local axes at RotationSpeed degrees per second, independent of frame
 * rate.
 */
using UnityEngine;

public class SS_move : MonoBehaviour
{
    public Vector3 RotationSpeed;

    void Start()
    {
        
    }

   
    void Update()
    {
        transform.Rotate(Time.deltaTime * RotationSpeed.x, Time.deltaTime * RotationSpeed.y, Time.deltaTime * RotationSpeed.z);
       
    }
}
