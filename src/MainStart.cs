/*
 * Loads the scene named sceneName from ChangeLevel, or from a coroutine started every frame that
 * checks for any held key after waiting 2.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainStart : MonoBehaviour

{
    public string sceneName;

    public void ChangeLevel()
    {
        SceneManager.LoadScene(sceneName);
    }

    void Update()
    {
        StartCoroutine(CoroutineForWait());
        
    }

    IEnumerator CoroutineForWait()
    {
        yield return new WaitForSeconds(2.5f);

      if(Input.anyKey)
       {
        SceneManager.LoadScene(sceneName);
       }
    }
}
