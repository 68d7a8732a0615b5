/*
 * Connects the game to Google Play Games: Start sets up and activates the platform, signs the
 * player in, reads their stats and fills the achievement ID table. The static methods then show
 * the achievements and leaderboard screens, unlock achievements, submit scores and sign out. They
 * all use the instance stored in mee and the static ID table, so the component must have run Awake
 * and Start first. Sign-in is asynchronous, so a static call made before it finishes sees an
 * unauthenticated user.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames.BasicApi;
using System;

/// <summary>
/// This script must be attached to a gameObject in homeSCene
/// </summary>
public class Zenritro_GPGManager : MonoBehaviour
{


    /// <summary>
    /// Set in Awake so the static methods can reach this component; it stays null if no instance
    /// exists in the scene.
    /// </summary>
    public static Zenritro_GPGManager mee;
    /// <summary>
    /// Filled in the Inspector: entry i is the level that unlocks allAchievements[i]. Unset entries
    /// stay 0.
    /// </summary>
    public int[] unlockAchievementsInThisLevel = new int[10];
    /// <summary>
    /// Parallel to unlockAchievementsInThisLevel and filled in Start, so it holds nulls before
    /// Start has run.
    /// </summary>
    public static string[] allAchievements = new string[10];
    void Awake()
    {
        mee = this;
    }

    #region  businessLogic

    static Action<bool> submitScoreAction = null;

    static Action<bool> showAchievementAction = null;
    static Action<bool> showLeaderboardAction = null;
    static Action<CommonStatusCodes, PlayerStats> playerStatsAction = null;
    #endregion








    void Start()
    {


        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();


        // Initialize and activate the platform
        PlayGamesPlatform.InitializeInstance(config);
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = false;

        // Activate must come before the next line, because it casts Social.Active to
        // PlayGamesPlatform; signOut and getStats depend on the same order.
        PlayGamesPlatform.Activate();

        ((PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI("LEADERBOARD_ID_PLACEHOLDER");

        #region  googlePlayLogin


        // getStats runs only once sign-in is known to have succeeded, since it casts
        // Social.localUser to the Play Games user type.
        if (Social.localUser != null && Social.localUser.authenticated)
        {
            getStats();
        }
        else
        {
            // authenticates and  registers a ProcessAuthentication callback
            // This call needs to be made before we can proceed to other calls in the Google Play Services API

            Social.localUser.Authenticate((bool success) =>
            {
                Debug.Log("Google Play Success=" + success);
                if (success)
                {
                    getStats();


                }

            });
        }
        #endregion

        allAchievements[0] = "ACHIEVEMENT_ID_0_PLACEHOLDER";
        allAchievements[1] = "ACHIEVEMENT_ID_1_PLACEHOLDER";
        allAchievements[2] = "ACHIEVEMENT_ID_2_PLACEHOLDER";
        allAchievements[3] = "ACHIEVEMENT_ID_3_PLACEHOLDER";
        allAchievements[4] = "ACHIEVEMENT_ID_4_PLACEHOLDER";
        allAchievements[5] = "ACHIEVEMENT_ID_5_PLACEHOLDER";
        allAchievements[6] = "ACHIEVEMENT_ID_6_PLACEHOLDER";
        allAchievements[7] = "ACHIEVEMENT_ID_7_PLACEHOLDER";
        allAchievements[8] = "ACHIEVEMENT_ID_8_PLACEHOLDER";
        allAchievements[9] = "ACHIEVEMENT_ID_9_PLACEHOLDER";





    }






    /// <summary>
    /// If the player is not signed in, a sign-in is attempted first and the UI opens only when it
    /// succeeds. showLeaderBoard follows the same pattern.
    /// </summary>
    public static void showAchievements()
    {
        if (mee == null)
        {
            Zenritro_Utils2018.jarToast("GooglePlayManager.cs not added...", false);
        }
        if (Social.localUser.authenticated)
        {
            Debug.Log("Opening ShowAchievementsUI");
            Social.ShowAchievementsUI();
        }
        else
            Social.localUser.Authenticate((bool success) =>
            {
                Debug.Log("Google Play Success=" + success);
                if (success == true)
                {
                    Debug.Log("Opening ShowAchievementsUI");
                    Social.ShowAchievementsUI();
                }
            });
    }


    public static void showLeaderBoard()
    {
        if (mee == null)
        {
            Zenritro_Utils2018.jarToast("GooglePlayManager.cs not added...", false);

        }
        if (Social.localUser.authenticated)
        {
            Debug.Log("Opening ShowLeaderboardUI");

            Social.ShowLeaderboardUI();
        }
        else
            Social.localUser.Authenticate((bool success) =>
            {
                Debug.Log("Google Play Success=" + success);
                if (success == true)
                {
                    Debug.Log("Opening ShowLeaderboardUI");

                    Social.ShowLeaderboardUI();
                }
            });
    }


    public static void checkAchievementUnlock(int currentLevel)
    {
        // This only shows a toast and does not return. A null mee then throws inside the try
        // below, and the catch logs the exception.
        if (mee == null || mee.unlockAchievementsInThisLevel.Length < allAchievements.Length)
        {
            Zenritro_Utils2018.jarToast("Achievements are not defined in unlockAchievementsInThisLevel \n or GooglePlayManager.cs not added..", false);
        }

        try
        {
            // IndexOf returns the first matching slot. For example, with entries {3, 5, ...} and
            // currentLevel 5 it returns 1, which reports allAchievements[1]. A level matching no
            // entry returns -1, and nothing is reported.
            int achievementIndex = Array.IndexOf(mee.unlockAchievementsInThisLevel, currentLevel);

            if (achievementIndex != -1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(allAchievements[achievementIndex], 100.0f, (bool success) =>
                    {
                        Zenritro_Utils2018.jarToast("Acheivement Unlocked=" + success + " id=" + allAchievements[achievementIndex]);
                    });
                }
                else
                {
                    Zenritro_Utils2018.jarToast("Google Play Not signed in Ach=" + achievementIndex);
                }
            }
        }


        catch (Exception ex)
        {
            Debug.LogError("Acheivement error" + ex.Message);

        }






    }


    /// <summary>
    /// There is no sign-in check here. achNo must be 0–9, or the array access throws before
    /// anything is reported.
    /// </summary>
    public static void UnLockThisAch(int achNo)
    {

        Social.ReportProgress(allAchievements[achNo], 100.0f, (bool success) =>
        {

            Zenritro_Utils2018.jarToast("Acheivement Unlocked=" + success + " id=" + allAchievements[achNo]);


        });
    }

    public static void submitScoreToLeaderBoard(int score)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, "LEADERBOARD_ID_PLACEHOLDER", (bool success) =>
            {

                // The toast shows the score whatever success says.
                Zenritro_Utils2018.jarToast("Google Play Leader Score submitted=" + score);
            });
        }
        else
            Zenritro_Utils2018.jarToast("Google Play Not signed in Ach=" + score);

    }

    /// <summary>
    /// Throws an InvalidCastException if the active social platform is not Play Games, that is, if
    /// called before Start has run.
    /// </summary>
    public static void signOut()
    {

        ((PlayGamesPlatform)Social.Active).SignOut();
        Debug.Log("Signed Out");

    }




    /// 
    /// Gets the total number of sessions of this user,
    /// Must be called after login and would be called only when login is successfull form gpgs android side
    /// 
    public static void getStats()
    {
        ((PlayGamesLocalUser)Social.localUser).GetStats(
      (CommonStatusCodes rc, PlayerStats stats) =>
      {
          // Every status code at or below Success counts as success, so the session count is read
          // only in those cases.
          if (rc <= CommonStatusCodes.Success)
          {
              Debug.Log(stats.NumberOfSessions);
              // Sends the session count to every component on this GameObject that has a method
              // named playerstats.
              mee.gameObject.SendMessage("playerstats", stats.NumberOfSessions);
          }
      });


    }


}
