/*
 * Pulses the attached Image from opaque white to fully transparent and back for as long as the
 * object is enabled, with each half taking effectTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FadeText : MonoBehaviour
{
    public float effectTime = 1;

    void OnEnable()
    {
        StartCoroutine(routineEffect());
    }
    //Fade in / Fade Out
    IEnumerator routineEffect()
    {
        Image image = GetComponent<Image>();
        Color startColor = Color.white;
        Color endColor = startColor;
        endColor.a = 0;
        float lerper = 0;
        float lerperTime = effectTime;
        while (true)
        {
            while (lerper <= 1)
            {
                // With effectTime 1 at 60 fps, lerper rises about 0.0167 per frame, so each fade
                // lasts about one second; Color.Lerp clamps any overshoot past 1.
                lerper += (Time.deltaTime / lerperTime);
                yield return new WaitForEndOfFrame();
                image.color = Color.Lerp(startColor, endColor, lerper);
            }
            lerper = 0;
            while (lerper <= 1)
            {
                lerper += (Time.deltaTime / lerperTime);
                yield return new WaitForEndOfFrame();
                image.color = Color.Lerp(endColor, startColor, lerper);
            }
            lerper = 0;
        }
    }
}
