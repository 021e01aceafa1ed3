/*
 * These tests play whole rounds of the game through a Session that takes typed commands (tap,
 * wait, touch, tilt, drag, signin, gui, restart, show) and writes its replies to a StringWriter.
 * Run sends commands and returns only the text they produced. Show reads one "name: value" line
 * from the state dump that the "show" command prints, and Number reads one numeric field out of
 * that value. Begin, Repeat and Crash chain the common command sequences. Each test then asserts
 * on the dumped state: canvases, score, difficulty, ship parts, effects, audio and Play Games
 * records.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Each job of the game, played through the example's scene and typed commands.</summary>
public class JobTests
{
    /// <summary>
    /// Holds everything the session writes. Run clears it before each batch, so each result covers
    /// only that batch.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    readonly Session session;

    /// <summary>
    /// xUnit builds a new JobTests for every Fact, so each test starts with its own Session and
    /// writer.
    /// </summary>
    public JobTests() { session = new Session(output); }

    string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands) session.Run(command);
        return output.ToString();
    }

    string Show(string name)
    {
        // Takes the first dump line that starts with name plus ": " and returns the rest of that
        // line without a trailing "\r". For example, "score: 3 (shown)" gives "3 (shown)". First
        // throws if the dump has no such line.
        return Run("show").Split('\n').First(line => line.StartsWith(name + ": ")).Substring(name.Length + 2).TrimEnd('\r');
    }

    float Number(string name, string field)
    {
        // The value is split on ", " and the part that starts with field plus a space is parsed in
        // the invariant culture. For example, "x 5.63, y 120" with field "x" gives 5.63.
        string value = Show(name).Split(", ").First(part => part.StartsWith(field + " ")).Substring(field.Length + 1);
        return float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// StartGame opens the tutorial after 0.5 s. Picking the controls and waiting 2.5 s more lets
    /// the ship fly in before the test goes on.
    /// </summary>
    void Begin(string controls = "TiltControls") { Run("tap StartGame", "wait 0.5", "tap " + controls, "wait 2.5"); }

    /// <summary>
    /// Sends the command the given number of times, then one 0.1 s wait so the effects of all those
    /// touches settle before the next Show.
    /// </summary>
    void Repeat(string command, int times) { Run(Enumerable.Repeat(command, times).Append("wait 0.1").ToArray()); }

    /// <summary>
    /// Touching the left block against the ship counts as a crash. The 0.5 s wait lets the
    /// game-over screens appear.
    /// </summary>
    void Crash() { Run("touch LeftBlock Ship", "wait 0.5"); }

    [Fact]
    public void LaunchShowsTheMenuFadesInTheMusicAndDrawsTheStats()
    {
        Assert.Equal("MenuCanvas", Show("canvases"));
        Assert.Equal("LogIn", Show("account button"));
        // The screen must never sleep from the moment of launch.
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Run("wait 0.5");
        // Half a second in, the menu music is still fading in. After 2.1 s in all it has reached
        // its full 0.5.
        Assert.InRange(Number("volume", "menu music"), 0.1f, 0.15f);
        Run("wait 1.6");
        Assert.Equal(0.5f, Number("volume", "menu music"));
        Assert.Contains("MenuTheme", Show("audio playing"));
        Assert.Equal("FPS: 60 MS: 17 | Density: 3 | Density DPI: 480 | Width Pixels: 1080 | Height Pixels: 1920 | Scaled Density: 3 | XDPI: 480 | YDPI: 480", Show("gui"));
    }

    [Fact]
    public void BeginningARoundShowsTheTutorialThenFliesTheShipIn()
    {
        Run("tap StartGame", "wait 0.5");
        Assert.Equal("TutorialCanvas", Show("canvases"));
        Run("tap TouchControls", "wait 1.2");
        Assert.Equal("TouchInput", Show("controls"));
        Assert.Equal("", Show("canvases"));
        Assert.Equal("0 (shown)", Show("score"));
        Assert.Contains("GetReady", Show("audio playing"));
        Run("wait 2");
        Assert.Contains("InGameTheme", Show("audio playing"));
        // After the fly-in, the ship and camera are both below their starting height of 3000. The
        // main-menu test checks that the camera returns to 3000.
        Assert.True(Number("ship", "y") < 3000);
        Assert.True(float.Parse(Show("camera y"), System.Globalization.CultureInfo.InvariantCulture) < 3000);
        // Counts the obstacles by counting "(x" in the dump, since each obstacle prints one.
        // Splitting "a (x 1) b (x 2)" gives three pieces, so the count is 2.
        Assert.Equal(4, Show("obstacles").Split("(x").Length - 1);
        // Each obstacle's x is the text after "(x " up to the first comma. Every one must lie
        // within ±8.7.
        foreach (string x in Show("obstacles").Split("(x ").Skip(1))
            Assert.InRange(float.Parse(x.Split(',')[0], System.Globalization.CultureInfo.InvariantCulture), -8.7f, 8.7f);
        Assert.NotEqual("", Show("wreckage"));
        // During play the Retry button is not on screen, so tapping it only prints that message.
        Assert.Equal("not on screen: Retry\n", Run("tap Retry").Replace("\r", ""));
    }

    [Fact]
    public void TiltTurnsTheShipWithinItsLimitsAndLowersTheEngine()
    {
        Begin();
        // A partial tilt for one second turns the heading into 200–250, moves the ship right and
        // lowers the engine volume. A full tilt held for five seconds pins the heading at the 250
        // limit, with the ship at x 5.63.
        Run("tilt 0.5 -0.87 0", "wait 1");
        Assert.InRange(Number("ship", "heading"), 200, 250);
        Assert.True(Number("ship", "x") > 0);
        Assert.True(Number("volume", "engine") < 1);
        Run("tilt 1 0 0", "wait 5");
        Assert.Equal(250, Number("ship", "heading"), 1);
        Assert.Equal(5.63f, Number("ship", "x"), 2);
    }

    [Fact]
    public void DragTurnsTheShipUnderTouchControls()
    {
        Begin("TouchControls");
        // Dragging left under touch controls turns the heading into 110–160 and moves the ship to
        // negative x. The final "drag 0" releases the drag.
        Run("drag -1", "wait 1", "drag 0");
        Assert.InRange(Number("ship", "heading"), 110, 160);
        Assert.True(Number("ship", "x") < 0);
    }

    [Fact]
    public void AGateScoresOneAndTwoWhileTheMultiplierLasts()
    {
        Begin();
        Repeat("touch Ship Gate", 1);
        Assert.Equal("1 (shown)", Show("score"));
        // A wing scrape starts the x2 multiplier, so the next gate adds 2 and the score goes from
        // 1 to 3. After 1.1 s more the multiplier is back to x1, and the next gate adds only 1,
        // giving 4.
        Run("touch RightWing RightBlock", "touch Ship Gate", "wait 0.1");
        Assert.Equal("3 (shown)", Show("score"));
        Run("wait 1.1", "touch Ship Gate", "wait 0.1");
        Assert.Equal("4 (shown)", Show("score"));
        Assert.Equal("x1", Show("multiplier"));
    }

    [Fact]
    public void ScrapesBreakTheWingThenWreckTheShipOnce()
    {
        // Signs in first so that the achievement and increment records are written.
        Run("signin ok", "tap LogIn", "wait 0.5");
        Begin();
        // Traces the damage by scrape count. The 1st scrape gives x2 and sparks. The 2nd removes
        // LeftWingPart. The 5th removes LeftSide and adds LeftWingFX. The 6th removes Front, Top
        // and Cockpit and adds TopFX. The Gambler increment reads 6, one per scrape.
        Repeat("touch LeftWing LeftBlock", 1);
        Assert.Equal("x2", Show("multiplier"));
        Assert.Contains("MultiplierFX", Show("ship effects"));
        Assert.Contains("Multiplier", Show("audio playing"));
        Assert.Equal("LeftSparks 10", Show("particles"));
        Repeat("touch LeftWing LeftBlock", 1);
        Assert.Equal("RightWingPart LeftSide RightSide Front Top Cockpit", Show("ship parts"));
        Repeat("touch LeftWing LeftBlock", 3);
        Assert.Equal("RightWingPart RightSide Front Top Cockpit", Show("ship parts"));
        Assert.StartsWith("LeftWingFX", Show("ship effects"));
        Repeat("touch LeftWing LeftBlock", 1);
        Assert.Equal("RightWingPart RightSide", Show("ship parts"));
        Assert.StartsWith("LeftWingFX TopFX", Show("ship effects"));
        Assert.Contains("YOUR_LOST_SOMETHING_ACHIEVEMENT_ID 100", Show("achievements"));
        Assert.Equal("YOUR_GAMBLER_ACHIEVEMENT_ID 6", Show("increments"));

        // Re-activates Top by hand after the wreck. Another scrape then leaves it in place, which
        // shows the wreck happens only once.
        GameObject.Find("Ship").GetComponent<ShipDamageController>().top.SetActive(true);
        Repeat("touch LeftWing LeftBlock", 1);
        Assert.Contains("Top", Show("ship parts"));
    }

    [Fact]
    public void GatesRaiseTheDifficultyTheSatelliteAndNarrowTheGap()
    {
        Begin();
        // Five gates stay Normal, the 6th gives Hard and satellite number 2, 15 gates give
        // VeryHard, and 25 give Ultimate with satellite number 4.
        Repeat("touch Ship Gate", 5);
        Assert.Equal("Normal", Show("difficulty"));
        Repeat("touch Ship Gate", 1);
        Assert.Equal("Hard", Show("difficulty"));
        Assert.Contains("number 2", Show("satellite"));
        // When the cleaner removes an obstacle during Hard play, a replacement with gap 16
        // appears, so the count stays at 4.
        Run("touch Cleaner Obstacle(Clone)", "wait 0.1");
        Assert.Contains("gap 16)", Show("obstacles"));
        Assert.Equal(4, Show("obstacles").Split("(x").Length - 1);
        Repeat("touch Ship Gate", 9);
        Assert.Equal("VeryHard", Show("difficulty"));
        Repeat("touch Ship Gate", 10);
        Assert.Equal("Ultimate", Show("difficulty"));
        Assert.Contains("number 4", Show("satellite"));
    }

    [Fact]
    public void ACrashEndsTheRoundAndShowsTheResult()
    {
        Run("signin ok", "tap LogIn", "wait 0.5");
        Begin();
        Repeat("touch Ship Gate", 5);
        Crash();
        Assert.Equal("GameOver", Show("state"));
        Assert.Equal("ResultCanvas", Show("canvases"));
        Assert.Equal("Explosion", Show("ship effects"));
        Assert.Equal("BlockHitFx 20", Show("particles"));
        Assert.Contains("crashed yes, visible no", Show("ship"));
        Assert.DoesNotContain("Engine", Show("audio playing"));
        Assert.Contains("NewHighscore", Show("audio playing"));
        Assert.Equal("shown, stars UnlockedStar UnlockedStar UnlockedStar", Show("crash ui"));
        // A score of 5 against a highscore of 0 earns Bronze with one star and a new highscore.
        // The stored highscore becomes 5.
        Assert.Equal("score 5, highscore 0, medal Bronze, stars 1, new highscore yes", Show("result"));
        Assert.Equal("5", Show("highscore stored"));
        Assert.Equal("YOUR_ROOKIE_ACHIEVEMENT_ID 100", Show("achievements"));
        Assert.Equal("YOUR_CRASH_TEST_DUMMY_ACHIEVEMENT_ID 1", Show("increments"));

        // Touches after the crash change nothing: the particles, the crash increment and the x1
        // multiplier all stay as they were.
        Run("touch RightBlock Ship", "touch LeftWing LeftBlock", "wait 0.1");
        Assert.Contains("BlockHitFx 20", Show("particles"));
        Assert.Equal("YOUR_CRASH_TEST_DUMMY_ACHIEVEMENT_ID 1", Show("increments"));
        Assert.Equal("x1", Show("multiplier"));
    }

    [Fact]
    public void NinetyNinePointsUnlockEveryMedalTheSchemeAndTheirOwnAchievement()
    {
        Run("signin ok", "tap LogIn", "wait 0.5");
        Begin();
        // 99 gates give Platinum with five stars. They unlock every medal achievement plus TILTING
        // and 99_PROBLEMS, but not SMOOTH_SAILING.
        Repeat("touch Ship Gate", 99);
        Crash();
        Assert.Equal("score 99, highscore 0, medal Platinum, stars 5, new highscore yes", Show("result"));
        string achievements = Show("achievements");
        foreach (string id in new[] { "ROOKIE", "LIEUTENANT", "CAPTAIN", "ACE", "TILTING", "99_PROBLEMS" })
            Assert.Contains("YOUR_" + id + "_ACHIEVEMENT_ID 100", achievements);
        Assert.DoesNotContain("SMOOTH_SAILING", achievements);
    }

    [Fact]
    public void RetryStartsAFreshRound()
    {
        Begin();
        // The round is damaged as fully as possible before Retry: six gates reach Hard and six
        // scrapes wreck the ship.
        Repeat("touch Ship Gate", 6);
        Repeat("touch LeftWing LeftBlock", 6);
        Crash();
        Run("tap Retry", "wait 2");
        Assert.Equal("Play", Show("state"));
        Assert.Equal("Normal", Show("difficulty"));
        Assert.Equal("0 (shown)", Show("score"));
        Assert.Equal("LeftWingPart RightWingPart LeftSide RightSide Front Top Cockpit", Show("ship parts"));
        Assert.Equal("", Show("ship effects"));
        Assert.Contains("crashed no, visible yes", Show("ship"));
        Assert.StartsWith("hidden", Show("crash ui"));
        Assert.Equal(4, Show("obstacles").Split("(x").Length - 1);
        // Six scrapes after Retry strip the ship to the same two parts, so damage counting has
        // restarted from zero.
        Repeat("touch LeftWing LeftBlock", 6);
        Assert.Equal("RightWingPart RightSide", Show("ship parts"));
    }

    [Fact]
    public void MainMenuGoesBackAndTheNextStartIsFresh()
    {
        Begin();
        Repeat("touch Ship Gate", 6);
        Crash();
        Run("tap MainMenu", "wait 0.5");
        Assert.Equal("MenuCanvas", Show("canvases"));
        // Going back to the main menu returns the camera to 3000 and removes every obstacle.
        Assert.Equal("3000", Show("camera y"));
        Assert.Equal("", Show("obstacles"));
        Begin();
        Assert.Equal("Normal", Show("difficulty"));
        Assert.Equal("0 (shown)", Show("score"));
    }

    [Fact]
    public void ASecondManagerWakingLeavesTheFirstInCharge()
    {
        // Extra copies of the game's managers are created before any command. The test checks that
        // sign-in, controls, scoring and obstacle replacement still behave normally.
        new GameObject("Game").AddComponent<Game>();
        new GameObject("ScoreManager").AddComponent<ScoreManager>();
        new GameObject("TheGPSController").AddComponent<TheGPSController>();
        GameObject caches = new GameObject("CacheManager");
        // The duplicate CacheManager gets an empty caches array while inactive, and is only then
        // switched on.
        caches.SetActive(false);
        caches.AddComponent<CacheManager>().caches = new ObjectCache[0];
        caches.SetActive(true);
        Run("tap LogIn", "wait 0.5");
        Assert.Equal("SignOut", Show("account button"));
        Begin("TouchControls");
        Assert.Equal("TouchInput", Show("controls"));
        Run("touch Ship Gate", "touch Cleaner Obstacle(Clone)", "wait 0.1");
        Assert.Equal("1 (shown)", Show("score"));
        Assert.Equal(4, Show("obstacles").Split("(x").Length - 1);
    }

    [Fact]
    public void SignInSwapsTheButtonsAndARefusalBlocksThemUntilHidden()
    {
        // A refused sign-in shows "Log In Failed." on a Notification canvas. While it is up,
        // StartGame does nothing. Only after HideError can the sign-in be retried.
        Run("signin fail", "tap LogIn", "wait 0.5");
        Assert.Equal("Log In Failed.", Show("error"));
        Assert.Equal("MenuCanvas Notification", Show("canvases"));
        Run("tap StartGame", "wait 0.5");
        Assert.Equal("MenuCanvas Notification", Show("canvases"));
        Run("tap HideError", "signin ok", "tap LogIn", "wait 0.5");
        Assert.Equal("", Show("error"));
        Assert.Equal("SignOut", Show("account button"));
        Assert.StartsWith("signed in yes", Show("play games"));
        Run("tap SignOut");
        Assert.Equal("LogIn", Show("account button"));
        Assert.StartsWith("signed in no", Show("play games"));
        // After signing out, the sign-in state stays signed out across a restart.
        Run("restart");
        Assert.StartsWith("signed in no", Show("play games"));
    }

    [Fact]
    public void AchievementsAndLeaderboardsSignInFirst()
    {
        // Asking for achievements or leaderboards while signed out signs in first, then opens that
        // screen.
        Run("tap ShowAchievements", "wait 0.5");
        Assert.Equal("signed in yes, ui achievements", Show("play games"));
        Assert.Equal("SignOut", Show("account button"));
        Run("tap ShowLeadearboards", "wait 0.5");
        Assert.Equal("signed in yes, ui leaderboards", Show("play games"));
    }

    [Fact]
    public void SubmittingTheScoreSignsInPostsItAndOpensTheLeaderboard()
    {
        Begin();
        Repeat("touch Ship Gate", 3);
        Crash();
        // Submitting with a failing sign-in posts nothing. After a successful sign-in, the score
        // of 3 is posted and the leaderboard opens.
        Run("signin fail", "tap SubmitScoreToLeaderboards", "wait 0.5");
        Assert.Equal("Log In Failed.", Show("error"));
        Assert.Equal("", Show("leaderboards"));
        Run("tap HideError", "signin ok", "tap SubmitScoreToLeaderboards", "wait 0.5");
        Assert.Equal("YOUR_LEADERBOARD_ID 3", Show("leaderboards"));
        Assert.Equal("signed in yes, ui leaderboards", Show("play games"));
    }

    [Fact]
    public void HighscoreAndSignInAreKeptToTheNextLaunch()
    {
        Run("tap LogIn", "wait 0.5");
        Begin();
        Repeat("touch Ship Gate", 4);
        Crash();
        // The highscore of 4 and the sign-in survive the restart. A later score of 2 is therefore
        // not a new highscore, and it earns Bronze with no stars.
        Run("restart", "wait 0.1");
        Assert.Equal("SignOut", Show("account button"));
        Assert.StartsWith("signed in yes", Show("play games"));
        Begin();
        Repeat("touch Ship Gate", 2);
        Crash();
        Assert.Equal("score 2, highscore 4, medal Bronze, stars 0, new highscore no", Show("result"));
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        Assert.Contains("the game has quit", Run("tap QuitGame"));
        Assert.False(Engine.running);
    }

    [Fact]
    public void TheGpsPanelReachesPlayGames()
    {
        // Before "gui Log In", the panel's Unlock Achievement button records nothing.
        Run("gui Unlock Achievement");
        Assert.Equal("", Show("achievements"));
        Run("gui Log In", "gui Unlock Achievement", "gui Incrementing Achievement", "gui Post Score To Leaderboards", "gui Show Achievements");
        Assert.Equal("YOUR_TEST_ACHIEVEMENT_ID 100", Show("achievements"));
        Assert.Equal("YOUR_TEST_INCREMENTAL_ACHIEVEMENT_ID 5", Show("increments"));
        Assert.Equal("YOUR_TEST_LEADERBOARD_ID 12345", Show("leaderboards"));
        Assert.Equal("signed in yes, ui achievements", Show("play games"));
        Run("gui Show Leaderboards", "gui Sign Out");
        Assert.Equal("signed in no, ui leaderboards", Show("play games"));
        // Naming a panel button that does not exist reports that no such button is on screen.
        Assert.Contains("no button on screen", Run("gui Nothing"));
    }

    [Fact]
    public void TheBackgroundSpinsAndTheWreckageFollowsTheView()
    {
        Begin();
        Run("wait 4");
        // After four seconds of play, the wreckage has turned and the asteroid has rotated. The
        // cleaner stays within 0.2 of the camera's height.
        Assert.Matches("turned [1-9]", Show("wreckage"));
        Assert.NotEqual(0, GameObject.Find("Asteroid").transform.localEulerAngles.z);
        Assert.Equal(Camera.main.transform.position.y, GameObject.Find("Cleaner").transform.position.y, 0.2f);
        // Six gates reach Hard. Half a second later the satellite visual has rotated.
        Repeat("touch Ship Gate", 6);
        Run("wait 0.5");
        Assert.NotEqual(0, GameObject.Find("SatelliteVisual").transform.localEulerAngles.z);
    }

    [Fact]
    public void TheCleanerSwitchesOffOnlyItsTags()
    {
        // Waits 0.2 s, then counts the wreckage pieces by their "(y" entries.
        Run("wait 0.2");
        int wreckage = Show("wreckage").Split("(y").Length - 1;
        // Touching a Gate leaves the four obstacles alone. Touching a wreckage piece or an
        // obstacle switches off exactly one of them. With no round running, the obstacle is not
        // replaced.
        Run("touch Cleaner Gate");
        Assert.Equal(4, Show("obstacles").Split("(x").Length - 1);
        Run("touch Cleaner Wreckage(Clone)");
        Assert.Equal(wreckage - 1, Show("wreckage").Split("(y").Length - 1);
        Run("touch Cleaner Obstacle(Clone)");
        Assert.Equal(3, Show("obstacles").Split("(x").Length - 1);
    }

    [Fact]
    public void UnknownCommandsAndNamesAreReported()
    {
        // Each kind of bad input gets its own one-line message: an unknown command, button or
        // object, or a wait that is not a number.
        Assert.Equal("unknown command: fly", Run("fly").Trim());
        Assert.Equal("unknown button: Fly", Run("tap Fly").Trim());
        Assert.Equal("no active object: Nobody", Run("touch Ship Nobody").Trim());
        Assert.Equal("not a number: soon", Run("wait soon").Trim());
    }
}
