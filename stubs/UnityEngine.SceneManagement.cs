// A plain stand-in for Unity's scene loading: at the end of the frame, the host's builder builds it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager {
	public static Dictionary<string, Action> builders = new();
	public static void LoadScene(string name) => Engine.scene = name;
}
