using UnityEngine;

/// <summary>
/// Marks the course's checkpoint; playerm and AIrun look it up.
/// </summary>
public class Checkpoint : MonoBehaviour
{
}
