/*
 * Icon choices for a notification: bell, clock, event, heart, message, star.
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
        Star,
    }
}
