/*
 * AddNotification creates a new LocalNotification each time it is called.
 */
using UnityEngine;


public class LocalNotificationSystem {
    public void AddNotification() {
        LocalNotification notification = new LocalNotification();
    }
}
