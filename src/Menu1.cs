/*
 * Replaces this object's Text with a Chinese-language title when the system language is Chinese or
 * Simplified Chinese.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu1 : MonoBehaviour
{
    void Start()
    {
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            GetComponent<Text>().text = "选择关卡";
        }
    }

   
}
