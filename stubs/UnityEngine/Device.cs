// Stand-in for the Unity engine (not the engine itself): the device values, input, logging, PlayerPrefs
// and JsonUtility that the game's scripts call. Device values are plain statics the host sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine {

public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
public enum SystemLanguage { Belarusian, English, Russian, Ukrainian, German, French, Spanish, Unknown }

public static class Application {
	public static NetworkReachability internetReachability;
	public static SystemLanguage systemLanguage;
	public static int targetFrameRate;
	/// <summary>The last URL the game opened.</summary>
	public static string openedURL;
	public static void OpenURL(string url) { openedURL = url; }
	internal static void Reset() {
		internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		systemLanguage = SystemLanguage.English;
		targetFrameRate = -1;
		openedURL = null;
	}
	static Application() { Reset(); }
}

public static class Screen {
	public static int width, height;
	public static Rect safeArea;
	internal static void Reset() { width = 1080; height = 1920; safeArea = new Rect(0, 0, 1080, 1920); }
	static Screen() { Reset(); }
}

public static class Input {
	static bool[] held = new bool[3];
	static int[] upFrame = new int[3];
	/// <summary>The host presses or releases a mouse button; a release counts as "up" during the next frame.</summary>
	public static void SetMouseButton(int button, bool down) {
		if (held[button] && !down) upFrame[button] = Time.frameCount + 1;
		held[button] = down;
	}
	public static bool GetMouseButton(int button) { return held[button]; }
	public static bool GetMouseButtonUp(int button) { return upFrame[button] == Time.frameCount && upFrame[button] > 0; }
	internal static void Reset() { held = new bool[3]; upFrame = new int[3]; }
}

public static class Debug {
	public static void Log(object message) { Console.Error.WriteLine(message); }
}

/// <summary>Key-value store kept in memory and written by Save to one JSON file: the path in the
/// PLAYERPREFS_PATH environment variable, else unity-stand-in/playerprefs.json in the user's local data folder.</summary>
public static class PlayerPrefs {
	static Dictionary<string, string> values;
	static string FilePath {
		get {
			return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity-stand-in", "playerprefs.json");
		}
	}
	static Dictionary<string, string> Values {
		get {
			if (values == null)
				values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
			return values;
		}
	}
	static string Get(string key, char type) {
		return Values.TryGetValue(key, out var v) && v[0] == type ? v.Substring(2) : null;
	}
	public static int GetInt(string key, int defaultValue = 0) { var v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
	public static string GetString(string key) { return GetString(key, ""); }
	public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
	public static void SetInt(string key, int value) { Values[key] = "i:" + value; }
	public static void SetString(string key, string value) { Values[key] = "s:" + value; }
	public static bool HasKey(string key) { return Values.ContainsKey(key); }
	public static void DeleteKey(string key) { Values.Remove(key); }
	public static void DeleteAll() { Values.Clear(); }
	public static void Save() {
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
		File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
	}
	/// <summary>Forgets what is in memory, so the next read loads the file again.</summary>
	internal static void Reset() { values = null; }
}

/// <summary>JSON of public and [SerializeField] fields (no properties), with the serialization callbacks.</summary>
public static class JsonUtility {
	static readonly JsonSerializerOptions options = new JsonSerializerOptions { Converters = { new FieldsConverter() } };
	public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
	public static T FromJson<T>(string json) { return string.IsNullOrEmpty(json) ? default(T) : JsonSerializer.Deserialize<T>(json, options); }

	class FieldsConverter : JsonConverterFactory {
		public override bool CanConvert(Type t) {
			return !t.IsPrimitive && !t.IsEnum && t != typeof(string) && t != typeof(decimal) && !t.IsArray
				&& !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && !t.IsInterface;
		}
		public override JsonConverter CreateConverter(Type t, JsonSerializerOptions o) {
			return (JsonConverter)Activator.CreateInstance(typeof(Fields<>).MakeGenericType(t));
		}
	}

	class Fields<T> : JsonConverter<T> {
		static IEnumerable<FieldInfo> Serialized() {
			for (var t = typeof(T); t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute))) || f.IsDefined(typeof(SerializeField))) yield return f;
		}
		public override T Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions o) {
			object obj = Activator.CreateInstance(typeof(T), true);
			var fields = Serialized().ToDictionary(f => f.Name);
			reader.Read();
			while (reader.TokenType == JsonTokenType.PropertyName) {
				string name = reader.GetString();
				reader.Read();
				if (fields.TryGetValue(name, out var f)) f.SetValue(obj, JsonSerializer.Deserialize(ref reader, f.FieldType, o));
				else reader.Skip();
				reader.Read();
			}
			(obj as ISerializationCallbackReceiver)?.OnAfterDeserialize();
			return (T)obj;
		}
		public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions o) {
			(value as ISerializationCallbackReceiver)?.OnBeforeSerialize();
			writer.WriteStartObject();
			foreach (var f in Serialized()) {
				writer.WritePropertyName(f.Name);
				JsonSerializer.Serialize(writer, f.GetValue(value), f.FieldType, o);
			}
			writer.WriteEndObject();
		}
	}
}
}
