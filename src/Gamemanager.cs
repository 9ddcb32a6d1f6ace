/*
 * Re-sorts players every frame by Ranking.z, largest first, so index 0 is the runner furthest
 * along +Z.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Gamemanager : MonoBehaviour
{
    public List<GameObject> players = new List<GameObject>();

    void Start()
    {
        
    }

   
    void Update()
    {
        ranking();
    }
    private void ranking()
    {
        players = players.OrderBy(i => i.GetComponent<Ranking>().z).ToList();
       players.Reverse();
    }
}
