/*
 * Swings the local Euler angles about their starting values, with each axis following a sine of
 * level time at its own frequency and limit in degrees.
 */
using UnityEngine;

public class SS_TrignometricRotation : MonoBehaviour
{
    public Vector3 AngleLimit;
    public Vector3 RotationFrequency;

    Vector3 FinalRotation;
    Vector3 StartRotation;
    // Use this for initialization
    void Start()
    {
        StartRotation = transform.localEulerAngles;
    }



    // Update is called once per frame
    void Update()
    {
        // AngleLimit.x 30 with RotationFrequency.x 2 gives ±30 degrees around the start, with a
        // period of about 3.14 seconds.
        FinalRotation.x = StartRotation.x + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency.x) * AngleLimit.x;
        FinalRotation.y = StartRotation.y + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency.y) * AngleLimit.y;
        FinalRotation.z = StartRotation.z + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency.z) * AngleLimit.z;
        transform.localEulerAngles = new Vector3(FinalRotation.x, FinalRotation.y, FinalRotation.z);
    }
}
