/*
 * Quits the application; on Android it first ends the plugin session, and after quitting it kills
 * the process.
 */
using UnityEngine;
using WelriMex;
using WelriMex.Logic;
using NorreNor;
using System.Diagnostics;

public class CommonLogic
{
    public CommonLogic()
    {
    }

    public static void ApplicationQuit()
    {
        if (RuntimePlatform.Android == Application.platform)
        {
            IgaworksUnityPluginAOS.Common.endSession();
        }

        Application.Quit();
        if (RuntimePlatform.Android == Application.platform)
        {
            // Runs after Application.Quit and ends the process at once.
            Process.GetCurrentProcess().Kill();
        }
    }
}
