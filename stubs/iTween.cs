// Stand-in for iTween: a small working replacement with only what LoadingIcon and BoardManager call. A tween is a component on its target.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop }

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		var tween = Begin(target, time, false);
		tween.from = target.transform.localRotation;
		tween.to = Quaternion.Euler(rotation.x, rotation.y, rotation.z);
	}

	/// <summary>
	/// A missing "time" key throws in this stub, where iTween falls back to a default of one
	/// second.
	/// </summary>
	public static void RotateAdd(GameObject target, Hashtable args) => Begin(target, (float)args["time"], args["looptype"] is LoopType.loop).by = Vector3.forward * (float)args["z"];

	public static void Pause(GameObject target) => SetPaused(target, true);

	public static void Resume(GameObject target) => SetPaused(target, false);

	private static void SetPaused(GameObject target, bool paused)
	{
		foreach (var tween in target.components.OfType<iTween>()) tween.paused = paused;
	}

	private static iTween Begin(GameObject target, float time, bool loop)
	{
		var tween = target.AddComponent<iTween>();
		tween.time = time;
		tween.loop = loop;
		return tween;
	}

	private void Update()
	{
		if (paused) return;
		// Every tween here advances linearly, where iTween by default eases out.
		float step = loop ? Time.deltaTime : Math.Min(Time.deltaTime, time - elapsed);
		elapsed += step;
		if (by is Vector3 angles) transform.Rotate(angles * (step / time));
		else transform.localRotation = Lerp(from, to, elapsed / time);
		if (!loop && elapsed >= time) Destroy(this);
	}

	// Normalised linear blend along the shorter way, exact at both ends.
	private static Quaternion Lerp(Quaternion a, Quaternion b, float t)
	{
		float u = 1 - t, s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -t : t;
		var q = new Quaternion(u * a.x + s * b.x, u * a.y + s * b.y, u * a.z + s * b.z, u * a.w + s * b.w);
		float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
	}

	private float time, elapsed;
	private bool loop, paused;
	private Vector3? by;
	private Quaternion from, to;
}
