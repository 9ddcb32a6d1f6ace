/*
 * Fills tr with 100 copies of the LevelButton prefab, loaded from Resources at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    GameObject prefab;
    public Transform tr;

    

    void Start()
    {
        prefab = (GameObject)Resources.Load("Prefabs/LevelButton");
        for (int i = 0; i < 100; i++)
        {
            Instantiate(prefab, tr);
          
        }
    }
}
