// Replacement for iTween, an outside tweening library that no registry serves, written from the calls in src/ only.
// Each tween is a component on the moved object: it advances with the frames, not while the object is inactive.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeInOutBack }

	float y;
	bool fade;
	float fromAlpha, toAlpha;
	float time, delay, elapsed;
	EaseType easetype = EaseType.linear;
	string oncomplete;

	// Relative, so two moves on one object add up.
	public static void MoveBy(GameObject target, Hashtable args){
		float y = Number (args, "y", 0);
		Add (target, args, Math.Abs (y)).y = y;
	}

	// On the SpriteRenderer's alpha, from the one it has when the fade begins.
	public static void FadeTo(GameObject target, Hashtable args){
		iTween tween = Add (target, args, 0);
		tween.fade = true;
		tween.toAlpha = Number (args, "alpha", 0);
	}

	public static void FadeUpdate(GameObject target, float alpha, float time){
		float now = target.GetComponent<SpriteRenderer> ().color.a;
		SetAlpha (target, now + (alpha - now) * (time > 0 ? Math.Min (1, Time.deltaTime / time) : 1));
	}

	static void SetAlpha(GameObject target, float alpha){
		SpriteRenderer sprite = target.GetComponent<SpriteRenderer> ();
		Color color = sprite.color;
		color.a = alpha;
		sprite.color = color;
	}

	public static void Init(GameObject target){
		foreach (iTween tween in target.GetComponents<iTween> ())
			Destroy (tween);
	}

	static iTween Add(GameObject target, Hashtable args, float distance){
		iTween tween = target.AddComponent<iTween> ();
		tween.delay = Number (args, "delay", 0);
		tween.time = args.ContainsKey ("speed") ? distance / Number (args, "speed", 1) : Number (args, "time", 1);
		if (args.ContainsKey ("easetype"))
			tween.easetype = (EaseType)args ["easetype"];
		tween.oncomplete = (string)args ["oncomplete"];
		return tween;
	}

	// Numbers come as int, float or double.
	static float Number(Hashtable args, string key, float none){
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : none;
	}

	void Update(){
		float before = Progress (elapsed);
		if (fade && elapsed <= delay)
			fromAlpha = GetComponent<SpriteRenderer> ().color.a;
		elapsed += Time.deltaTime;
		if (elapsed <= delay)
			return;
		float now = Progress (elapsed);
		if (fade)
			SetAlpha (gameObject, fromAlpha + (toAlpha - fromAlpha) * now);
		else
			transform.position += new Vector3 (0, y * (now - before), 0);

		if (elapsed - delay >= time) {
			Destroy (this);
			if (oncomplete != null)
				gameObject.SendMessage (oncomplete);
		}
	}

	float Progress(float at){
		float t = time > 0 ? Math.Min (1, Math.Max (0, (at - delay) / time)) : 1;
		if (easetype == EaseType.linear)
			return t;
		// Ease in and out with a back overshoot: it passes the end a little and settles there.
		const float s = 1.70158f * 1.525f;
		t *= 2;
		if (t < 1)
			return t * t * ((s + 1) * t - s) / 2;
		t -= 2;
		return (t * t * ((s + 1) * t + s) + 2) / 2;
	}
}
