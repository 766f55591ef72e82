/*
 * Names six notification icons, numbered 0 to 5 in declared order.
 */
namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        Bell,
        Clock,
        Event,
        Heart,
        Message,
        Star
    }
}
