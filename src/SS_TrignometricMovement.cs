/*
 * Oscillates the object about its start position, with each axis following a sine of level time at
 * its own frequency and amplitude.
 */
using UnityEngine;

public class SS_TrignometricMovement : MonoBehaviour
{
    public Vector3 Distance;
    public Vector3 MovementFrequency;

    Vector3 Moveposition;
    Vector3 startPosition;
    // Use this for initialization
    void Start()
    {
        startPosition = transform.position;

    }

    // Update is called once per frame
    void Update()
    {
        // Frequency is in radians per second: MovementFrequency.x 3.14 with Distance.x 2 swings x
        // 2 units either side with a 2-second period.
        Moveposition.x = startPosition.x + Mathf.Sin(Time.timeSinceLevelLoad * MovementFrequency.x) * Distance.x;
        Moveposition.y = startPosition.y + Mathf.Sin(Time.timeSinceLevelLoad * MovementFrequency.y) * Distance.y;
        Moveposition.z = startPosition.z + Mathf.Sin(Time.timeSinceLevelLoad * MovementFrequency.z) * Distance.z;
        transform.position = new Vector3(Moveposition.x, Moveposition.y, Moveposition.z);

    }
}
