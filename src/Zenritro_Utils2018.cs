using UnityEngine;

public class Zenritro_Utils2018
{
    /// <summary>
    /// Shows msg to the player as a toast; a debugOnly one only in a development build.
    /// The Android jar that draws the toast is not part of this code, so the text goes to the log.
    /// </summary>
    public static void jarToast(string msg, bool debugOnly = true, bool isLong = false)
    {
        if (debugOnly && !Debug.isDebugBuild)
        {
            return;
        }
        Debug.Log((isLong ? "Long toast: " : "Toast: ") + msg);
    }
}
