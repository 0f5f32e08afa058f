/*
 * Adds collectableValue to the shared ScoreManager score when an object tagged Player enters this
 * trigger.
 */
using UnityEngine;

public class Collectable : MonoBehaviour
{

 public int collectableValue = 1;

    public void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log(other);
        
        if (other.gameObject.CompareTag("Player"))
        {
            ScoreManager.instance.ChangeScore(collectableValue);
        }
    }
}
