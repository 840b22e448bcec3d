// Replacement of the GoKit tween library, written from what the game's scripts call: tweens that
// move a transform along a path through its nodes, or to a local position, with an ease, advanced
// by the engine every frame. The global namespace is the one the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum GoEaseType { Linear, QuadIn, QuartOut, CubicOut, BounceOut }

public enum GoLookAtType { None }

/// <summary>
/// A path through its nodes, in straight pieces, walked by distance.
/// </summary>
public class GoSpline
{
	readonly List<Vector3> nodes;

	public GoSpline (List<Vector3> nodes, bool useStraightLines = false)
	{
		this.nodes = new List<Vector3>(nodes);
	}

	static float Length (Vector3 a, Vector3 b)
	{
		Vector3 d = b - a;
		return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
	}

	/// <summary>
	/// The point at fraction t (0..1) of the path's length.
	/// </summary>
	public Vector3 getPointOnPath (float t)
	{
		float total = 0f;
		for (int i = 1; i < nodes.Count; i++) total += Length(nodes[i - 1], nodes[i]);
		float left = t * total;
		for (int i = 1; i < nodes.Count; i++) {
			float piece = Length(nodes[i - 1], nodes[i]);
			if (left <= piece && piece > 0f) return Vector3.Lerp(nodes[i - 1], nodes[i], left / piece);
			left -= piece;
		}
		return nodes[nodes.Count - 1];
	}
}

public class GoTweenConfig
{
	internal GoSpline path;
	internal Vector3? localTarget;
	internal GoEaseType ease = GoEaseType.Linear;

	public GoTweenConfig positionPath (GoSpline spline, bool isRelative = false, GoLookAtType lookAtType = GoLookAtType.None, Transform lookTarget = null)
	{
		path = spline;
		return this;
	}

	public GoTweenConfig localPosition (Vector3 endValue)
	{
		localTarget = endValue;
		return this;
	}

	public GoTweenConfig setEaseType (GoEaseType easeType)
	{
		ease = easeType;
		return this;
	}
}

public class GoTween
{
	internal readonly Transform target;
	readonly float duration;
	readonly GoTweenConfig config;
	readonly Vector3 startLocal;
	float elapsed;
	public bool isComplete { get; private set; }

	internal GoTween (Transform target, float duration, GoTweenConfig config)
	{
		this.target = target;
		this.duration = duration;
		this.config = config;
		startLocal = target.localPosition;
	}

	public IEnumerator waitForCompletion ()
	{
		while (!isComplete) yield return null;
	}

	internal void Step (float dt)
	{
		elapsed += dt;
		float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
		float e = Ease(config.ease, t);
		if (config.path != null) target.position = config.path.getPointOnPath(e);
		if (config.localTarget != null) target.localPosition = startLocal + (config.localTarget.Value - startLocal) * e;
		isComplete = t >= 1f;
	}

	static float Ease (GoEaseType type, float t)
	{
		switch (type) {
		case GoEaseType.QuadIn: return t * t;
		case GoEaseType.QuartOut: return 1f - (1f - t) * (1f - t) * (1f - t) * (1f - t);
		case GoEaseType.CubicOut: return 1f - (1f - t) * (1f - t) * (1f - t);
		case GoEaseType.BounceOut:
			if (t < 1f / 2.75f) return 7.5625f * t * t;
			if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
			if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		default: return t;
		}
	}
}

public static class Go
{
	static readonly List<GoTween> tweens = new List<GoTween>();

	public static GoTween to (Transform target, float duration, GoTweenConfig config)
	{
		GoTween tween = new GoTween(target, duration, config);
		tweens.Add(tween);
		return tween;
	}

	/// <summary>
	/// The engine advances every tween once a frame, after the coroutines.
	/// </summary>
	internal static void Step (float dt)
	{
		foreach (GoTween tween in tweens.ToArray())
			if (tween.target != null) tween.Step(dt);
		tweens.RemoveAll(t => t.isComplete || t.target == null);
	}

	internal static void Reset () { tweens.Clear(); }
}

public static class GoTransformExtensions
{
	public static GoTween positionTo (this Transform self, float duration, Vector3 endValue)
	{
		return Go.to(self, duration, new GoTweenConfig().positionPath(new GoSpline(new List<Vector3> { self.position, endValue })));
	}

	public static GoTween localPositionTo (this Transform self, float duration, Vector3 endValue)
	{
		return Go.to(self, duration, new GoTweenConfig().localPosition(endValue));
	}
}
