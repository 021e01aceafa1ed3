/*
 * Draws a column of test buttons that call Google Play Games through Unity's Social API: log in,
 * unlock or increment an achievement, post a fixed score, open the leaderboard and achievement
 * screens, and sign out. Every result callback is empty, so outcomes are ignored.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GPSMenu : MonoBehaviour
{
    void Start()
    {
        // Makes PlayGamesPlatform the active Social platform; the casts of Social.Active in OnGUI
        // depend on this having run.
        PlayGamesPlatform.Activate();
    }

    void OnGUI()
    {
        if (GUILayout.Button("Log In", GUILayout.Width(100), GUILayout.Height(50)))
        {
            Social.localUser.Authenticate((bool success) =>
            {

            });
        }

        if (GUILayout.Button("Unlock Achievement", GUILayout.Width(100), GUILayout.Height(50)))
        {
            // A progress of 100 marks the achievement as unlocked.
            Social.ReportProgress("YOUR_TEST_ACHIEVEMENT_ID", 100.0, (bool success) =>
            {
                
            });
        }

        // Adds 5 steps to an incremental achievement.
        if (GUILayout.Button("Incrementing Achievement", GUILayout.Width(100), GUILayout.Height(50)))
        {
            ((PlayGamesPlatform)Social.Active).IncrementAchievement("YOUR_TEST_INCREMENTAL_ACHIEVEMENT_ID", 5, (bool success) =>
            {
                
            });
        }

        if (GUILayout.Button("Post Score To Leaderboards", GUILayout.Width(100), GUILayout.Height(50)))
        {
            Social.ReportScore(12345, "YOUR_TEST_LEADERBOARD_ID", (bool success) =>
            {
                
            });
        }

        if (GUILayout.Button("Show Leaderboards", GUILayout.Width(100), GUILayout.Height(50)))
        {
            Social.ShowLeaderboardUI();
        }

        if (GUILayout.Button("Show Achievements", GUILayout.Width(100), GUILayout.Height(50)))
        {
            Social.ShowAchievementsUI();
        }

        if (GUILayout.Button("Sign Out", GUILayout.Width(100), GUILayout.Height(50)))
        {
            ((PlayGamesPlatform)Social.Active).SignOut();
        }
    }
}
