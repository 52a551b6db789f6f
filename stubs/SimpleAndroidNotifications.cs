// Stand-in for the Android local notifications plugin's NotificationManager (device): a replacement
// that keeps the scheduled notifications in a list instead of posting them. NotificationParams and
// NotificationIcon are the game's own files in src/Assets/SimpleAndroidNotifications/.
using System.Collections.Generic;

namespace Assets.SimpleAndroidNotifications {
	public static class NotificationManager {
		/// <summary>The scheduled notifications (Id, Delay, Title, Message ...), in order.</summary>
		public static readonly List<NotificationParams> Scheduled = new List<NotificationParams> ();

		/// <summary>Schedules the notification; one with the same id replaces the old one.</summary>
		public static void SendCustom (NotificationParams notificationParams) {
			Scheduled.RemoveAll (n => n.Id == notificationParams.Id);
			Scheduled.Add (notificationParams);
		}
	}
}
