// A small working replacement for iTween, which can't be had here: the tweens the game's scripts
// start (MoveTo, RotateTo) and stop, pause and resume, with only the keys they pass.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// A tween is a component of the tweened object and advances in its Update by Time.deltaTime. A new
/// MoveTo on an object replaces the MoveTo running there, and a RotateTo the RotateTo.
/// </summary>
public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutElastic }
	public enum LoopType { loop }

	bool rotate;
	bool stopped;
	Vector3 from, to;
	float time, elapsed;
	EaseType easetype;
	bool loop;
	string oncomplete;
	GameObject oncompletetarget;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Keys: x, y, z, speed (units a second) or time (seconds), easetype, looptype, oncomplete, oncompletetarget.</summary>
	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, false, args);
	}

	/// <summary>As MoveTo, on the euler angles, with speed in degrees a second.</summary>
	public static void RotateTo(GameObject target, Hashtable args) {
		Launch(target, true, args);
	}

	/// <summary>Ends every tween on the object, with no callback.</summary>
	public static void Stop(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) {
			tween.stopped = true;
			Destroy(tween);
		}
	}

	public static void Pause(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) tween.enabled = false;
	}

	public static void Resume(GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) tween.enabled = true;
	}

	static void Launch(GameObject target, bool rotate, Hashtable args) {
		iTween tween = target.GetComponents<iTween>().FirstOrDefault(running => running.rotate == rotate && !running.stopped) ?? target.AddComponent<iTween>();
		tween.rotate = rotate;
		tween.enabled = true;
		tween.from = tween.value;
		tween.to = new Vector3(Number(args, "x", tween.from.x), Number(args, "y", tween.from.y), Number(args, "z", tween.from.z));
		tween.time = args.Contains("time") ? Number(args, "time", 0) : (tween.to - tween.from).magnitude / Number(args, "speed", 0);
		tween.elapsed = 0;
		tween.easetype = (EaseType)args["easetype"];
		tween.loop = args["looptype"] is LoopType;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	static float Number(Hashtable args, string key, float otherwise) {
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 value {
		get { return rotate ? transform.eulerAngles : transform.position; }
		set { if (rotate) transform.eulerAngles = value; else transform.position = value; }
	}

	void Update() {
		if (stopped) return;
		elapsed += Time.deltaTime;
		float t = time > 0 ? Math.Min(elapsed / time, 1) : 1;
		value = from + (to - from) * Ease(t);
		if (t < 1) return;
		if (loop) {
			elapsed = 0;
			return;
		}
		stopped = true;
		Destroy(this);
		if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
	}

	float Ease(float t) {
		if (easetype == EaseType.linear || t == 1) return t;
		return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
	}
}
