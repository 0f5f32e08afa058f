/*
 * Keeps the collected score, shows it as "x" followed by the number, and loads the WinScreen scene
 * when the score equals maxCollectable. The first instance to start is shared through instance.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class ScoreManager : MonoBehaviour
{ 
    public int maxCollectable;

    public static ScoreManager instance;
    public TextMeshProUGUI text;
    private int score;

    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }

    }

    public void update(){
        if(maxCollectable == score){
            SceneManager.LoadScene("WinScreen");
        }
    }


    /// <summary>
    /// Collectable calls this on each contact with the Player.
    /// </summary>
    public void ChangeScore(int collectableValue)
    {
        Debug.Log(collectableValue);
        score += collectableValue;
        text.text = "x" + score.ToString();

           if(maxCollectable == score){
            SceneManager.LoadScene("WinScreen");
        }
    }
}
