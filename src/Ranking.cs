/*
 * Publishes its object's Z each frame for Gamemanager's sort. While this object is first in that
 * list, it shows the crown above its first child.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ranking : MonoBehaviour
{
    public float z;
    Gamemanager gm;
    public GameObject crown;
    public Text finlrnk;

    void Start()
    {
        gm = FindObjectOfType<Gamemanager>();
    }

    void Update()
    {
        z = transform.position.z;
        crownrank();
    }
    public void crownrank()
    {
        if (gm.players.IndexOf(gameObject)==0)
        {
            crown.SetActive(true);
            crown.transform.position = gameObject.transform.GetChild(0).position + new Vector3(0, 2f, 0.5f);
        }
    }
}
