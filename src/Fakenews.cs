/*
 * Subtracts fakeNewsValue seconds from the shared countdown timer when an object tagged Player
 * enters this trigger.
 */
using UnityEngine;

public class Fakenews : MonoBehaviour
{
    public int fakeNewsValue = 10;
    public void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log(fakeNewsValue);
        if (other.gameObject.CompareTag("Player"))
        {
            CountdownTimer.instance.ReduceTime(fakeNewsValue);
        }
    }
}
