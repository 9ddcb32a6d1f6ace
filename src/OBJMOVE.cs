/*
 * Tweens the object's Y to 7 over one second and back, looping without end.
 */
using DG.Tweening;
using UnityEngine;

public class OBJMOVE : MonoBehaviour
{
    public float speed;
   
    void Start()
    {
      
        transform.DOMoveY(7, 1).SetLoops(-1, LoopType.Yoyo);
    }

    
    void Update()
    {
        
    }
}
