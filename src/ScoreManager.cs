/*
 * Keeps one instance that holds the score, the highscore and a score multiplier. Static members
 * reach it and return 0 or false, or do nothing, when no instance exists. Points are multiplied as
 * they are added, ActivateMultiplier doubles them for one second, and the shown text refreshes
 * only when the score rises. The highscore is read from PlayerPrefs at Start and written back only
 * by Save, after SetNewHighscore copies the score into it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance;
    public static int Score
    {
        get
        {
            if (instance == null)
                return 0;

            return instance.score;
        }
    }
    public static int Highscore
    {
        get
        {
            if (instance == null)
                return 0;

            return instance.highscore;
        }
    }
    public static bool MultiplierIsActive
    {
        get
        {
            if (instance == null)
                return false;

            return instance.multiplierActive;
        }
    }

    public const int MAX_SCORE = 99;
    public Text scoreText;
    private int score;
    private int highscore;
    private int tmpScore;
    private int multiplier = 1;
    private bool multiplierActive;
    private float multiplierTime;
    
    private void Start()
    {
        // The instance is registered in Start, so static calls made before then are ignored.
        InitializeInstance();
        LoadHighscore();
        useGUILayout = false;
    }

    private void Update()
    {
        CheckScore();
        CheckMultiplier();
    }

    public static void AddPoints(int amount)
    {
        if (instance == null)
            return;

        // With the multiplier active, AddPoints(3) adds 6.
        instance.score += (amount * instance.multiplier);
    }

    public static void ActivateMultiplier()
    {
        if (instance == null)
            return;

        instance.multiplier = 2;
        // A repeat call only moves the end to one second from now; the factor stays 2 and does not
        // stack.
        instance.multiplierTime = Time.time + 1.0f;
        instance.multiplierActive = true;

        TheGPSController.IncrementAchievement("Gambler", 1);
    }

    public static bool bIsNewHighscore()
    {
        if (instance == null)
            return false;

        if (instance.score > instance.highscore)
            return true;

        return false;
    }

    public static void SetNewHighscore()
    {
        if (instance == null)
            return;

        instance.highscore = instance.score;
    }

    public static void Save()
    {
        if (instance == null)
            return;

        instance.SaveHighscore();
    }

    public void ResetScore()
    {
        score = 0;
        tmpScore = 0;
        UpdateScoreDisplay();
    }

    private void CheckScore()
    {
        // ResetScore zeroes tmpScore too, so the first increase after a reset is shown.
        if(tmpScore < score)
        {
            tmpScore = score;
            UpdateScoreDisplay();
        }
    }

    private void CheckMultiplier()
    {
        if(multiplierActive && Time.time > multiplierTime)
        {
            ResetMultiplier();
            multiplierActive = false;
        }
    }

    private void ResetMultiplier()
    {
        multiplier = 1;
    }

    private void UpdateScoreDisplay()
    {
        if (scoreText != null)
        {
            scoreText.text = score.ToString();
        }
    }

    private void LoadHighscore()
    {
        // Without a stored value this returns 0.
        highscore = PlayerPrefs.GetInt("Highscore");
    }

    private void SaveHighscore()
    {
        PlayerPrefs.SetInt("Highscore", highscore);
    }
    
    private void InitializeInstance()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // Only this component is removed; its GameObject stays.
            Destroy(this);
        }
    }

    private void OnApplicationQuit()
    {
        instance = null;
    }
}
