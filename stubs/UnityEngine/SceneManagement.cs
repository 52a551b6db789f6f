// Stand-in for the Unity engine's scene manager (not the engine itself). Scenes are not files here:
// a load ends the frame by destroying the objects not kept by DontDestroyOnLoad, renaming the active
// scene and raising sceneLoaded, inside Engine.Build, so that a host can build that scene's objects.
using System;
using System.Linq;

namespace UnityEngine {
public class AsyncOperation : YieldInstruction {
	public float progress;
	public bool isDone;
	internal string scene;
}
}

namespace UnityEngine.SceneManagement {
public enum LoadSceneMode { Single, Additive }

public struct Scene {
	public string name;
}

public static class SceneManager {
	static string active = "";
	static string pending;
	static AsyncOperation loading;
	public static event Action<Scene, LoadSceneMode> sceneLoaded;

	public static Scene GetActiveScene() { return new Scene { name = active }; }
	public static void LoadScene(string sceneName) { pending = sceneName; }
	/// <summary>Progress goes up by a quarter each frame; the scene loads when it reaches 1.</summary>
	public static AsyncOperation LoadSceneAsync(string sceneName) {
		loading = new AsyncOperation { scene = sceneName };
		return loading;
	}

	internal static void EndOfFrame() {
		if (pending == null && loading != null && (loading.progress += 0.25f) >= 1f) {
			loading.progress = 1f;
			loading.isDone = true;
			pending = loading.scene;
			loading = null;
		}
		if (pending == null) return;
		string name = pending;
		pending = null;
		foreach (var go in Engine.objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Engine.DestroyNow(go);
		active = name;
		Engine.Build(() => sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single));
	}

	/// <summary>Sets the active scene's name as the host's first scene, without a load.</summary>
	public static void SetActiveScene(string name) { active = name; }

	internal static void Reset() { active = ""; pending = null; loading = null; sceneLoaded = null; }
}
}
