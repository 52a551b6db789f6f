using System;
using System.IO;
using System.Reflection;
using Ads;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Inspector {
	/// <summary>Sets a field as the Inspector does, private ones included.</summary>
	public static T Set<T>(this T o, string field, object value) {
		typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, value);
		return o;
	}
}

/// <summary>Each test starts from a fresh engine, an empty save in a temporary file and fresh
/// outside services.</summary>
public abstract class GameTest {
	protected GameTest() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "playerprefs-tests-" + Environment.ProcessId + ".json"));
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Store.Paid.Clear();
		Store.Prices.Clear();
		RewardedAd.WatchedToEnd = false;
		NotificationManager.Scheduled.Clear();
		AppMetrica.Instance.Events.Clear();
		CrossPlatformInputManager.UnRegisterVirtualAxis("Horizontal");
	}

	/// <summary>Builds a scene's objects the way a scene load does and runs its first frame.</summary>
	protected static void Load(Action build) {
		Engine.Build(build);
		Engine.Frame();
	}
}
