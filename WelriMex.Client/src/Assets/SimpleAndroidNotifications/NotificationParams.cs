/*
 * Holds the settings for one notification as public fields; sound, vibration and light start
 * switched on, and every other field starts at its type's default.
 */
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public class NotificationParams
    {
        public int Id;
        public bool Sound = true;
        public bool Vibrate = true;
        public bool Light = true;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public string Ticker;
        public NotificationIcon SmallIcon;
        public Color SmallIconColor;
        public string LargeIcon;
    }
}
