// Stand-in for the analytics service plugin (AppMetrica, namespace YandexMobileMetrica,
// YandexAppMetricaConfig): a replacement that keeps the reported events in a list instead of sending
// them. LevelController names AppMetrica without `using YandexMobileMetrica;` and EventHandlers names
// YandexAppMetricaConfig without it, so both live in the global namespace; the namespace holds the
// type of AppMetrica.Instance, so FinishGUIController's using finds it.
using System.Collections.Generic;

public static class AppMetrica {
	public static readonly YandexMobileMetrica.Reporter Instance = new YandexMobileMetrica.Reporter ();
}

/// <summary>The configuration a ConfigUpdateHandler receives; the game reads nothing from it.</summary>
public class YandexAppMetricaConfig {
}

namespace YandexMobileMetrica {
	public class Reporter {
		/// <summary>Every reported event, in order.</summary>
		public readonly List<string> Events = new List<string> ();

		public void ReportEvent (string message) {
			Events.Add (message);
		}
	}
}
