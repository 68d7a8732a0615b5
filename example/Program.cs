// The start: plays the engine's part for the home scene, then makes the calls a game makes.
using UnityEngine;

/// <summary>
/// Private, yet reachable, because the stub's SendMessage also looks up non-public methods.
/// </summary>
public class SessionStats : MonoBehaviour
{
    // The GPG script sends the player's session count here.
    void playerstats(int sessions) => Debug.Log("Sessions played: " + sessions);
}

public static class Program
{
    public static GameObject StartHomeScene()
    {
        var home = new GameObject("GameManager");
        // This is set after Awake, which AddComponent runs, but before Start; the tests expect
        // level 7, second in this list, to report achievement 1.
        home.AddComponent<Zenritro_GPGManager>().unlockAchievementsInThisLevel = new[] { 3, 7, 12, 18, 25, 33, 42, 50, 60, 75 };
        home.AddComponent<Zenritro_FbManager>();
        home.AddComponent<SessionStats>();
        // Sent by hand once all three components exist, because the stub engine never calls Start
        // itself.
        home.SendMessage("Start");
        return home;
    }

    static void Main(string[] args)
    {
        int level = args.Length > 0 ? int.Parse(args[0]) : 7;
        int score = args.Length > 1 ? int.Parse(args[1]) : 120;
        var home = StartHomeScene();

        GameConfigs2018.currentLevel = level;
        // Per the tests, checkout reads the price under the bare key and purchase reads the amount
        // under key plus "amount"; both read the currency under key plus "currency".
        PlayerPrefs.SetString("coins_pack", "99");
        PlayerPrefs.SetString("coins_packcurrency", "INR");
        PlayerPrefs.SetString("coins_packamount", "99");
        Zenritro_FbManager.LogBeforeBuying("coins_pack");
        Zenritro_FbManager.LogPurchaseDoneEvent("coins_pack");

        Zenritro_GPGManager.checkAchievementUnlock(level);
        Zenritro_GPGManager.UnLockThisAch(0);
        Zenritro_GPGManager.submitScoreToLeaderBoard(score);
        Zenritro_GPGManager.showAchievements();
        Zenritro_GPGManager.showLeaderBoard();

        home.SendMessage("OnApplicationPause", true);
        home.SendMessage("OnApplicationPause", false);
        // After sign-out the second score is not kept, so the leaderboard still shows the first
        // one.
        Zenritro_GPGManager.signOut();
        Zenritro_GPGManager.submitScoreToLeaderBoard(score);
        Zenritro_GPGManager.showLeaderBoard();
    }
}
