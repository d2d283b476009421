// Stand-in for iTween, the outside tweening library: MoveTo (x, y), FadeTo (the alpha of the
// object's GUITexture colour) and ScaleTo (x, y), with "time" (default 1) and "delay" (default 0).
// Each tween is a component on its object that moves the value linearly, frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float begin, time;
	Vector3 from;
	float fromAlpha;
	bool running;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);

	public static void FadeTo(GameObject target, Hashtable args) => Launch(target, "fade", args);

	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number(args, "time", 1f);
		tween.begin = Time.time + Number(args, "delay", 0f);
	}

	static float Number(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

	void Update()
	{
		if (Time.time < begin)
		{
			return;
		}
		if (!running)
		{
			running = true;
			from = kind == "scale" ? transform.localScale : transform.position;
			fromAlpha = guiTexture != null ? guiTexture.color.a : 0f;
		}
		float t = time <= 0f ? 1f : Mathf.Clamp01((Time.time - begin) / time);
		if (kind == "fade")
		{
			if (guiTexture != null)
			{
				Color color = guiTexture.color;
				color.a = fromAlpha + (Number(args, "alpha", fromAlpha) - fromAlpha) * t;
				guiTexture.color = color;
			}
		}
		else
		{
			Vector3 value = from;
			value.x = from.x + (Number(args, "x", from.x) - from.x) * t;
			value.y = from.y + (Number(args, "y", from.y) - from.y) * t;
			if (kind == "scale")
			{
				transform.localScale = value;
			}
			else
			{
				transform.position = value;
			}
		}
		if (t >= 1f)
		{
			Destroy(this);
		}
	}
}
