// Small working replacement of the iTween tweening plugin: MoveTo moves the object to the given
// x/y/z over "time" seconds with the easeOutBack easing; Hash builds the argument table.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutBack }
	public enum LoopType { none }

	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		var p = target.transform.position;
		tween.from = p;
		tween.to = new Vector3(Get(args, "x", p.x), Get(args, "y", p.y), Get(args, "z", p.z));
		tween.time = Get(args, "time", 1);
	}

	static float Get(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time), s = 1.70158f;
		t -= 1;
		float e = t * t * ((s + 1) * t + s) + 1;
		transform.position = from + (to - from) * e;
		if (elapsed >= time) Destroy(this);
	}
}
