using UnityEngine;
using System;

namespace Assets.SimpleAndroidNotifications {
    /// <summary> Stores notification parameters</summary>
    public class NotificationParams {
        /// <summary>
        /// Id of the notification (if we create a notification with same id, the old one will be replaced)
        /// </summary>
        public int Id;
        /// <summary>
        /// Delay before the notification should be shown
        /// </summary>
		public TimeSpan Delay;
		
        /// <summary>
        /// The first line on notification panel
        /// </summary>
		public string Title;
		
        /// <summary>
        /// Extended text of the notification
        /// </summary>
		public string Message;
		/// <summary>
		/// If true (default), notify user with sound about about this notification
		/// </summary>
		public bool Sound=true;
		/// <summary>
		/// If true (default), vibrate the phone when notifying user about this notification
		/// </summary>
		public bool Vibrate=true;
		/// <summary>
		/// If true (default), flash the light when notifying user about this notification
		/// </summary>
		public bool Light=true;
		
        /// <summary>
        /// Short text line that will be shown in the notification panel when notification is first created.
		/// On new android version can be shown as popup near the clock.
		/// If not specified ticker will be set to title
        /// </summary>
		public string Ticker;
		
        /// <summary>
        /// Notification icon
        /// </summary>
		public NotificationIcon SmallIcon;
		
        /// <summary>
        /// The color of the notification icon in notification drawer.
		/// Ignored on API21+
        /// </summary>
		public Color SmallIconColor;
		
        /// <summary>
        /// Filename of the png file inside res/drawable folder of your project.
        /// </summary>
		public string LargeIcon;
    }
}
