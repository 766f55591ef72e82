/*
 * Static helpers that schedule and cancel Android local notifications. The five-argument
 * SendNotification and CancelAllNotifications use the SimpleAndroidNotifications plugin; the other
 * senders call static methods on a Java UnityNotificationManager class. Every send path first
 * strips rich-text tags from the message.
 */
using UnityEngine;

class LocalNotification
{
    private static bool checkTimeCBTServerOpened(System.DateTime time)
    {
        return (time.TimeOfDay.TotalHours > 10 && time.TimeOfDay.TotalHours < 22);
    }

    public static string RemoveRichTags(string message)
    {
        var startIndex = message.IndexOf("<");
        var endIndex = startIndex == -1 ? -1 : message.IndexOf(">", startIndex);

        // Each call removes the first "<...>" span and recurses while a '<' remains. For example,
        // "<b>Hi</b>" loses "<b>" and then "</b>", leaving "Hi". A '<' with no later '>', as in "a
        // < b", is left as it is and ends the recursion.
        if (startIndex != -1 && endIndex != -1)
        {
            message = message.Remove(startIndex, (endIndex + 1) - startIndex);

            if (message.IndexOf("<") != -1) // Find remaining tag
            {
                message = RemoveRichTags(message); // Recurse through function removing tags
            }
        }

        return message;
    }

    public static void SendNotification(int id, int delay, long repeatingTime, string message, string iconName)
    {
        message = RemoveRichTags(message);

        Assets.SimpleAndroidNotifications.NotificationParams p = new Assets.SimpleAndroidNotifications.NotificationParams();
        p.Id = id;
        // Delay is taken as seconds and converted to a TimeSpan.
        p.Delay = System.TimeSpan.FromSeconds(delay);
        // The stripped message serves as title, body and ticker alike.
        p.Title = message;
        p.Message = message;
        p.Ticker = message;
        p.Sound = true;
        p.Vibrate = true;
        p.Light = true;
        p.SmallIcon = Assets.SimpleAndroidNotifications.NotificationIcon.Heart;
        p.SmallIconColor = new Color(0, 0.5f, 0);
        p.LargeIcon = iconName;

        Assets.SimpleAndroidNotifications.NotificationManager.SendCustom(p);
    }

    public static void ClearBadgeCount()
    {
    }

    public static void CancelNotification(int id)
    {
    }

    public static void CancelAllNotifications()
    {
        Assets.SimpleAndroidNotifications.NotificationManager.CancelAll();
    }

    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, string bigIconName, string smallIconName, bool sound = true, bool vibrate = true, bool lights = true)
    {
        message = RemoveRichTags(message);

        AndroidJavaClass jc = new AndroidJavaClass("net.agasper.unitynotification.UnityNotificationManager");
        if (jc != null)
        {
            // Passes the delay multiplied by 1000 and the three flags as 1 or 0. The colour is
            // packed as r×65536 + g×256 + b, so (0,128,0) becomes 32768.
            jc.CallStatic("SetNotification", id, delay * 1000, title, message, message,
                sound ? 1 : 0, vibrate ? 1 : 0, lights ? 1 : 0, bigIconName, smallIconName,
                bgColor.r * 256 * 256 + bgColor.g * 256 + bgColor.b,
                0,
                "com.unity3d.player.UnityPlayerNativeActivity"
                );
        }
    }

    public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor, string bigIconName, string smallIconName, bool sound = true, bool vibrate = true, bool lights = true)
    {
        message = RemoveRichTags(message);
        AndroidJavaClass jc = new AndroidJavaClass("net.agasper.unitynotification.UnityNotificationManager");
        if (jc != null)
        {
            // Uses the same packing. The timeout is also multiplied by 1000. Unlike
            // SetNotification, there is no extra 0 argument before the activity name, so the two
            // argument lists differ in position.
            jc.CallStatic("SetRepeatingNotification", id, delay * 1000, title, message, message, timeout * 1000,
                sound ? 1 : 0, vibrate ? 1 : 0, lights ? 1 : 0, bigIconName, smallIconName,
                bgColor.r * 256 * 256 + bgColor.g * 256 + bgColor.b,
                "com.unity3d.player.UnityPlayerNativeActivity"
                );
        }
    }
}
