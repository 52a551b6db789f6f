// Stand-in for the rewarded-video ad service: a plain replacement that "shows" an ad at once and
// reports it watched to the end only when a test has set RewardedAd.WatchedToEnd.
using System;

namespace Ads {
	public static class RewardedAd {
		/// <summary>Whether the next ads are watched to the end. Only a test sets it.</summary>
		public static bool WatchedToEnd;

		public static void Show (Action<bool> onFinished) {
			onFinished (WatchedToEnd);
		}
	}
}
