/*
 * Types the stored text into the UI Text on the GameObject named "text", adding one character
 * every 0.1 seconds from a coroutine started in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Typing : MonoBehaviour
{
    public string text = "Dos años han pasado..la atmósfera es densa y la vida sabe a olvido, los colores no vibran, lentamente se absorbe la luz de mis días y la oscuridad abre su paso...";
    public Text presentationText;


    // Start is called before the first frame update
    void Start()
    {
       StartCoroutine("AutoType");
    }

     IEnumerator AutoType()
    {
        // The lookup replaces the field's value, so any Inspector assignment is overwritten.
        presentationText = GameObject.Find("text").GetComponent<Text>();
        Debug.Log(presentationText.text);
        
        foreach (char w in text)
       {

          // Each character adds 0.1 seconds, so 100 characters take 10 seconds.
          presentationText.text += w;
                  
          yield return new WaitForSeconds(.1f);
                         
    }
}
}
