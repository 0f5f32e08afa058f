/*
 * Fades this object's SpriteRenderer alpha up by targetSum each frame. When isWithFadeOut is set,
 * the alpha goes back down after reaching 1, and after falling below 0 it climbs again, so it
 * keeps cycling. Update does nothing until image is set, either in the Inspector or by the
 * coroutine after waitForSeconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fade : MonoBehaviour
{
  [SerializeField] SpriteRenderer image;

  [SerializeField] float targetAlpha;

  public float targetSum = 0.001f;
  
  public float waitForSeconds;

  public bool isWithFadeOut;
   
   private bool down;

  void Start()
  {
    StartCoroutine(CoroutineForWait());
  }

  IEnumerator CoroutineForWait()
  {
    yield return new WaitForSeconds(waitForSeconds);
     image = gameObject.GetComponent<SpriteRenderer>();
    if(image == null)
    {
      Debug.LogError("Error: No image on " + name);
    }
  // The fade continues from the sprite's current alpha.
  targetAlpha = image.color.a;
  }  

    // Update is called once per frame
    void Update()
    {
        if(image)
   {
      // Falling below zero switches the direction back to fading in.
      if(targetAlpha < 0)
      {
        down = false;
      }

      // With targetSum at 0.001, going from 0 to 1 takes about 1000 frames.
      if(targetAlpha < 1 && down == false)
      {
      targetAlpha += targetSum;
      image.color = new Color(255, 255, 255, targetAlpha);
      }
      else 
      {
        if(isWithFadeOut)
        {
        down = true;
        targetAlpha -= targetSum;
        image.color = new Color(255, 255, 255, targetAlpha);
        }
      }
   }
    }
}
