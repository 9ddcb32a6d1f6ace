/*
 * Button handlers: PLay loads the scene named 1, and Skip loads the scene named menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PLayburt : MonoBehaviour
{
    void Start()
    {
        
    }

   
    void Update()
    {
        
    }
    public void PLay()
    {

        SceneManager.LoadScene("1");
    }
    public void Skip()
    {

        SceneManager.LoadScene("menu");
    }
}
