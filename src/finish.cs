/*
 * Counts each collider entering the finish trigger, so i is the order of entry. When the Player
 * enters, that order becomes myrank; a rank above 4 opens the fail panel, and both effects are
 * enabled. Each entry also hides the object tagged CROWN.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class finish : MonoBehaviour
{
   public int myrank;

    public GameObject PE1;
    public GameObject PE2;
    public int i=0;

    private void Awake()
    {
        PE1.SetActive(false);
        PE2.SetActive(false);
    }

    void Start()
    {
       
    }

   
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
       
        GameObject.FindWithTag("CROWN").SetActive(false);

        i++;
        if (other.tag=="AI")
        {
            FindObjectOfType<Ranking>().crown.SetActive(false);
        }
        if (other.tag=="Player")
        {
            myrank = i;
            if (myrank>4)
            {
                FindObjectOfType<UImanager>().failpanel();




            }
            PE1.SetActive(true);
            PE2.SetActive(true);
        }
       
    }

}
