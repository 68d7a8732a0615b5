/*
 * Runs the scripts against the stubs and checks the exact lines they print, in order. Before each
 * test the constructor sends the console into a StringWriter, resets the Facebook init flag,
 * starts a fresh home scene and saves the startup lines. Lines() then returns and clears whatever
 * has been printed since its last call.
 */
using System;
using System.IO;
using Facebook.Unity;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: the console and the scripts' statics are shared.
public class JobTests
{
    /// <summary>
    /// Collects everything Debug.Log writes, since the stub prints to the console.
    /// </summary>
    readonly StringWriter log = new StringWriter();
    readonly GameObject home;
    readonly string[] started;

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test; resetting
    /// IsInitialized lets each start go through Facebook init again, so its toast appears.
    /// </summary>
    public JobTests()
    {
        Console.SetOut(log);
        FB.IsInitialized = false;
        home = Program.StartHomeScene();
        // The startup lines are saved and cleared here, so Lines() in a test returns only that
        // test's own output.
        started = Lines();
    }

    string[] Lines()
    {
        // RemoveEmptyEntries drops the empty piece after the final newline.
        var lines = log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        log.GetStringBuilder().Clear();
        return lines;
    }

    [Fact]
    public void LaunchInitialisesFacebookOnceThenOnlyActivates()
    {
        // The first two startup lines come from Facebook init; a manager added in another scene
        // finds the SDK already initialized and only activates.
        Assert.Equal(new[] { "FB ActivateApp", "Long toast: 2Fb activated.." }, started[..2]);
        new GameObject("next scene").AddComponent<Zenritro_FbManager>();
        Assert.Equal(new[] { "FB ActivateApp" }, Lines());
    }

    [Fact]
    public void ResumeActivatesAndPauseDoesNot()
    {
        home.SendMessage("OnApplicationPause", true);
        Assert.Empty(Lines());
        home.SendMessage("OnApplicationPause", false);
        Assert.Equal(new[] { "FB ActivateApp" }, Lines());
    }

    [Fact]
    public void CheckoutLogsSavedPriceOrOne()
    {
        GameConfigs2018.currentLevel = 4;
        PlayerPrefs.SetString("gems", "2.5");
        PlayerPrefs.SetString("gemscurrency", "EUR");
        Zenritro_FbManager.LogBeforeBuying("gems");
        // No price was saved for this key, so the event value falls back to 1 and the currency to
        // the empty default.
        Zenritro_FbManager.LogBeforeBuying("unpriced");
        Assert.Equal(new[]
        {
            "FB fb_mobile_initiated_checkout 2.5 fb_content_id=gems fb_currency=EUR level=4",
            "FB fb_mobile_initiated_checkout 1 fb_content_id=unpriced fb_currency= level=4",
        }, Lines());
    }

    [Fact]
    public void PurchaseLogsSavedAmountAndCurrency()
    {
        GameConfigs2018.currentLevel = 9;
        PlayerPrefs.SetString("coinsamount", "30");
        PlayerPrefs.SetString("coinscurrency", "USD");
        Zenritro_FbManager.LogPurchaseDoneEvent("coins");
        Assert.Equal(new[] { "FB purchase 30 USD level=9" }, Lines());
    }

    [Fact]
    public void StartSignsInAndHandsSessionCountToScene()
    {
        Assert.Equal(new[] { "Google Play Success=True", "1", "Sessions played: 1" }, started[2..]);
    }

    [Fact]
    public void LevelReportsOnlyItsPairedAchievementWhenSignedIn()
    {
        Zenritro_GPGManager.checkAchievementUnlock(7);
        Zenritro_GPGManager.checkAchievementUnlock(8);
        // Level 8 is not in the list and prints nothing; level 3 is listed, but once signed out
        // only the not-signed-in toast appears.
        Zenritro_GPGManager.signOut();
        Zenritro_GPGManager.checkAchievementUnlock(3);
        Assert.Equal(new[]
        {
            "Toast: Acheivement Unlocked=True id=ACHIEVEMENT_ID_1_PLACEHOLDER",
            "Signed Out",
            "Toast: Google Play Not signed in Ach=0",
        }, Lines());
    }

    [Fact]
    public void UnLockThisAchReportsThatAchievement()
    {
        Zenritro_GPGManager.UnLockThisAch(4);
        Zenritro_GPGManager.showAchievements();
        Assert.Equal(new[]
        {
            "Toast: Acheivement Unlocked=True id=ACHIEVEMENT_ID_4_PLACEHOLDER",
            "Opening ShowAchievementsUI",
            "Achievement ACHIEVEMENT_ID_4_PLACEHOLDER 100%",
        }, Lines());
    }

    [Fact]
    public void ScoreIsKeptOnlyWhenSignedIn()
    {
        Zenritro_GPGManager.submitScoreToLeaderBoard(250);
        Zenritro_GPGManager.signOut();
        // Submitted while signed out, so 250 stays the board's best.
        Zenritro_GPGManager.submitScoreToLeaderBoard(900);
        Assert.Equal(new[] { "Toast: Google Play Leader Score submitted=250", "Signed Out", "Toast: Google Play Not signed in Ach=900" }, Lines());
        Zenritro_GPGManager.showLeaderBoard();
        Assert.Equal("Leaderboard LEADERBOARD_ID_PLACEHOLDER best=250", Lines()[^1]);
    }

    [Fact]
    public void ShowingSignsInFirstWhenSignedOut()
    {
        // Signing out before each show call checks that each one, not only the first, signs in
        // before opening its UI.
        Zenritro_GPGManager.signOut();
        Zenritro_GPGManager.showAchievements();
        Zenritro_GPGManager.signOut();
        Zenritro_GPGManager.showLeaderBoard();
        Assert.Equal(new[]
        {
            "Signed Out",
            "Google Play Success=True",
            "Opening ShowAchievementsUI",
            "Signed Out",
            "Google Play Success=True",
            "Opening ShowLeaderboardUI",
            "Leaderboard LEADERBOARD_ID_PLACEHOLDER best=0",
        }, Lines());
    }
}
