/*
 * Counts down from startingTime each frame, shows the value rounded in a TextMeshPro label and
 * loads scene 0 when it reaches zero; other scripts take seconds off through the static instance.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class CountdownTimer : MonoBehaviour
{
    public static CountdownTimer instance;
    public float startingTime = 10f;
    public float currentTime;
    public TextMeshProUGUI countdownText;
    // Start is called before the first frame update
    void Start()
    {
        currentTime = startingTime;
        // Only the first timer to start becomes the shared instance.
        if (instance == null)
        {
            instance = this;
        }
    }

    // Update is called once per frame
    void Update()

    {
        currentTime -= 1 * Time.deltaTime;

        
        // The "0" format rounds, so 9.6 seconds shows as 10.
        countdownText.text = currentTime.ToString("0");

        if(currentTime <= 0)
        {
            currentTime = 0;
            SceneManager.LoadScene(0);
        }
    }

    public void ReduceTime(int fakeNewsValue)
    {
        Debug.Log(fakeNewsValue);
        // The timer can drop below zero here; the next Update clamps it and loads scene 0.
        currentTime -= fakeNewsValue;
        Debug.Log(currentTime);
        countdownText.text = currentTime.ToString("0");
    }
}
