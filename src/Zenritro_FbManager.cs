using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;




/* Steps to activate FaceBook
*make sure Android Support library i sin your project directory  "assets/plugin/Android"
*Your android Manifest has required tags. See -> https://developers.facebook.com/docs/unity/gettingstarted
*Install the Facebook Unity SDK package
*Fill your App Id and Name in facebook Settings i.e menu>Facebook>Edit settings
*/

public class Zenritro_FbManager : MonoBehaviour
{
    void Awake()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            // FB.Init is asynchronous, so activation is logged only from its callback.
            FB.Init(delegate
            {
                FB.ActivateApp();
                Zenritro_Utils2018.jarToast("2Fb activated..", true, true);
            });
        }
    }



    void OnApplicationPause(bool pauseStatus)
    {
        // False means the app is resuming; activation is reported only once the SDK has
        // initialised.
        if (!pauseStatus)
        {
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
            }
        }
    }



    static InitDelegate activateWidgets = null;


    public static void LogBeforeBuying(string contentId)
    {
        var parameters = new Dictionary<string, object>();
        parameters["fb_content_id"] = contentId;
        parameters["fb_currency"] = PlayerPrefs.GetString(contentId + "currency");
        parameters["level"] = GameConfigs2018.currentLevel;
        // Checkout value is the price saved under the bare content id; a missing key counts as 1.
        FB.LogAppEvent(
      "fb_mobile_initiated_checkout", float.Parse(PlayerPrefs.GetString(contentId, "1")),
        parameters
        );

        var parameters2 = new Dictionary<string, object>();
        parameters2["level"] = GameConfigs2018.currentLevel;
    }


    public static void LogPurchaseDoneEvent(string productId)
    {
        var parameters = new Dictionary<string, object>();
        parameters["level"] = GameConfigs2018.currentLevel;

        // Amount must be an integer string, since it is parsed as long before the cast; a missing
        // key counts as 1.
        FB.LogPurchase(
            (float)long.Parse(PlayerPrefs.GetString(productId + "amount", "1")),
            PlayerPrefs.GetString(productId + "currency"),
           parameters
            );
    }

}
