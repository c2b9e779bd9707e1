// A small working replacement for the iTween plugin: linear tweens of position or scale over the
// time given; a new tween of the same kind on an object replaces the old one.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	bool scale, running;
	Vector3 from, to;
	float time, end;

	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject go, Vector3 position, float time) => Tween(go, false, position, time);

	public static void MoveTo(GameObject go, Hashtable args) =>
		Tween(go, false, new((float)args["x"], (float)args["y"], go.transform.position.z), (float)args["time"]);

	public static void ScaleTo(GameObject go, Vector3 scale, float time) => Tween(go, true, scale, time);

	static void Tween(GameObject go, bool scale, Vector3 to, float time) {
		var tween = go.components.OfType<iTween>().FirstOrDefault(t => t.scale == scale) ?? go.AddComponent<iTween>();
		(tween.scale, tween.from, tween.to) = (scale, scale ? go.transform.localScale : go.transform.position, to);
		(tween.time, tween.end, tween.running) = (time, Time.time + time, true);
	}

	void Update() {
		if (!running) return;
		var v = from + (to - from) * Math.Min(1, 1 - (end - Time.time) / time);
		if (scale) transform.localScale = v; else transform.position = v;
		running = Time.time < end;
	}
}
