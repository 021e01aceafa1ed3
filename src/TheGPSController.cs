/*
 * Wraps Google Play Games, through Unity's Social API, in one instance reached by static members.
 * Login state is kept in loggedIn and mirrored to a PlayerPrefs flag, so Start signs in
 * automatically when the flag was set. Showing leaderboards or achievements and submitting a score
 * sign in first when needed; they raise checking while the login is pending and send
 * logInSuccessfullSignals on success. Achievement calls do nothing while signed out. Achievement
 * names become platform IDs through a dictionary built in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class TheGPSController : MonoBehaviour
{
    private static TheGPSController instance;

    public SignalSender logInSuccessfullSignals;
    /// <summary>
    /// Maps each achievement name used by callers to the ID string passed to the platform.
    /// </summary>
    protected Dictionary<string, string> achievements;
    private Menu menuController;
    private bool loggedIn;
    /// <summary>
    /// Exposed as Checking; raised when an authentication request starts.
    /// </summary>
    private bool checking;
    /// <summary>
    /// Every score submission goes to this leaderboard ID.
    /// </summary>
    protected string leaderboardsID = "YOUR_LEADERBOARD_ID";

    public static TheGPSController Instance
    {
        get
        {
            return instance;
        } 
    }

    public static bool LoggedIn
    {
        get
        {
            if (Instance == null)
                return false;

            return Instance.loggedIn;
        }
    }

    public static bool Checking
    {
        get
        {
            if (Instance == null)
                return false;

            return Instance.checking;
        }
    }

    void Awake()
    {
        InitializeInstance();
        InitializeAchievements();
        // Needs a GameObject tagged Menu with a Menu component when Awake runs; otherwise
        // FindWithTag returns null and this line throws.
        menuController = GameObject.FindWithTag("Menu").GetComponent<Menu>();
    }

    void Start()
    {
        // Must run before any Social call or PlayGamesPlatform cast in this class.
        PlayGamesPlatform.Activate();

        // GetInt returns 0 for a missing key, so the first launch does not sign in.
        int loggedInState = PlayerPrefs.GetInt("LoggedIn");
        if (loggedInState >= 1)
            LogIn();
    }

    public static void LogIn()
    {
        if (Instance == null)
            return;

        // A call while already signed in does nothing, so the flag and the signal are not
        // repeated.
        if (LoggedIn)
            return;

        Instance.checking = true;

        Social.localUser.Authenticate((bool success) =>
        {
            // On success the signal goes out first, then the in-memory and stored login flags are
            // set.
            if (success)
            {
                Instance.logInSuccessfullSignals.SendSignal(Instance);
                Instance.loggedIn = true;
                PlayerPrefs.SetInt("LoggedIn", 1);
                Instance.checking = false;
            }
            else
            {
                if (Instance.menuController)
                {
                    Instance.menuController.ShowError("Log In Failed.");
                    Instance.checking = false;
                }
            }
        });
    }

    public static void SignOut()
    {
        if (Instance == null)
            return;

        ((PlayGamesPlatform)Social.Active).SignOut();
        // Clearing the stored flag stops Start from signing in on the next launch.
        Instance.loggedIn = false;
        PlayerPrefs.SetInt("LoggedIn", 0);
    }

    public static void ShowLeaderboards()
    {
        if (Instance == null)
            return;

        // When signed out, the leaderboard screen opens only after a successful sign-in.
        if (!LoggedIn)
        {
            Instance.checking = true;

            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Instance.logInSuccessfullSignals.SendSignal(Instance);
                    Instance.loggedIn = true;
                    PlayerPrefs.SetInt("LoggedIn", 1);
                    Social.ShowLeaderboardUI();
                    Instance.checking = false;
                }
                else
                {
                    if (Instance.menuController)
                    {
                        Instance.menuController.ShowError("Log In Failed.");
                    }
                    Instance.checking = false;
                }
            });
        }
        else
        {
            Social.ShowLeaderboardUI();
        }
    }

    public static void ShowAchievements()
    {
        if (Instance == null)
            return;

        if (!LoggedIn)
        {
            Instance.checking = true;

            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Instance.logInSuccessfullSignals.SendSignal(Instance);
                    Instance.loggedIn = true;
                    PlayerPrefs.SetInt("LoggedIn", 1);
                    Social.ShowAchievementsUI();
                    Instance.checking = false;
                }
                else
                {
                    if (Instance.menuController)
                    {
                        Instance.menuController.ShowError("Log In Failed.");
                    }
                    Instance.checking = false;
                }
            });
        }
        else
        {
            Social.ShowAchievementsUI();
        }
    }

    public static void SubmitScore(int score)
    {
        if (Instance == null)
            return;

        if (!LoggedIn)
        {
            Instance.checking = true;

            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                	Instance.logInSuccessfullSignals.SendSignal(Instance);
                	Instance.loggedIn = true;
                    PlayerPrefs.SetInt("LoggedIn", 1);
                    // The score is submitted only after sign-in; on success, ShowLeaderboards sees
                    // LoggedIn true and opens the screen directly.
                    Social.ReportScore(score, instance.leaderboardsID, (bool submitSuccess) =>
                    {
                        if (submitSuccess)
                        {
                            ShowLeaderboards();
                        }
                        else
                        {
                            Instance.menuController.ShowError("Error occured while submitting score.");
                        }
                    });
                	Instance.checking = false;
                }
                else
                {
                    if (Instance.menuController)
                    {
                        Instance.menuController.ShowError("Log In Failed.");
                    }
                    Instance.checking = false;
                }
            });
        }
        else
        {
            // When already signed in, a failed submission shows no error.
            Social.ReportScore(score, instance.leaderboardsID, (bool success) =>
            {
                if (success)
                {
                    ShowLeaderboards();
                }
            });
        }
    }

    public static void UnlockAchievement(string achievement)
    {
        if (Instance == null)
            return;

        // Unlike the leaderboard calls, this does not sign in first; the request is simply
        // dropped.
        if (!LoggedIn)
            return;

        // The name must be a key of achievements, or the indexer throws KeyNotFoundException; a
        // progress of 100 unlocks the achievement.
        Social.ReportProgress(instance.achievements[achievement], 100d, (bool success) =>
        {

        });
    }

    public static void IncrementAchievement(string achievement, int amount)
    {
        if (Instance == null)
            return;

        if (!LoggedIn)
            return;

        // Unknown names are skipped; ScoreManager passes "Gambler", which is a key.
        if(Instance.achievements.ContainsKey(achievement))
        {
            ((PlayGamesPlatform)Social.Active).IncrementAchievement(instance.achievements[achievement], amount, (bool success) =>
            {
                
            });
        }
    }

    private void InitializeInstance()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // Only the duplicate component is removed; its GameObject stays.
            Destroy(this);
        }
    }

    private void InitializeAchievements()
    {
        // Add throws on a repeated key, so each name must be unique.
        achievements = new Dictionary<string, string>();
        achievements.Add("Rookie", "YOUR_ROOKIE_ACHIEVEMENT_ID");
        achievements.Add("Lieutenant", "YOUR_LIEUTENANT_ACHIEVEMENT_ID");
        achievements.Add("Captain", "YOUR_CAPTAIN_ACHIEVEMENT_ID");
        achievements.Add("Ace", "YOUR_ACE_ACHIEVEMENT_ID");
        achievements.Add("Tilting Aint Easy", "YOUR_TILTING_ACHIEVEMENT_ID");
        achievements.Add("Smooth Sailing", "YOUR_SMOOTH_SAILING_ACHIEVEMENT_ID");
        achievements.Add("Gambler", "YOUR_GAMBLER_ACHIEVEMENT_ID");
        achievements.Add("Crash Test Dummy", "YOUR_CRASH_TEST_DUMMY_ACHIEVEMENT_ID");
        achievements.Add("I Think We Lost Something", "YOUR_LOST_SOMETHING_ACHIEVEMENT_ID");
        achievements.Add("99 Problems But This Game Aint One", "YOUR_99_PROBLEMS_ACHIEVEMENT_ID");
    }

    private void OnApplicationQuit()
    {
        // Clearing the static field on quit leaves the static accessors with no reference to a
        // destroyed object.
        instance = null;
    }
}
