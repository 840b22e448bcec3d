/*
 * Plays the tutorial conversion kick. When another script sets isTutKick, Update starts one
 * coroutine that detaches the ball and fires the conv animation. The coroutine then tweens the
 * ball along a spline from its current spot through kickTut1 and kickTut2, and afterwards sets
 * TutPlayer.isTutPracKick.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutBall: MonoBehaviour
{
	public AudioSource musicOb;
	
	private Animator tutballAnim;
	private bool isAnimating = false;
	public bool isTutKick = false;
	public Vector2 kickTut1 = new Vector2(0f, 0f);
	public Vector2 kickTut2 = new Vector2(0f, 0f);

	void Start()
	{
		tutballAnim = GetComponent<Animator>();
		
		if(!SoundEffectsHelper.Instance.isMusicOn)
		{
			musicOb.enabled = false;
		}
	}
	
	void Update()
	{
		// isAnimating stays true for the whole 1.5 s tween, so a flag set during a kick stays set
		// and starts the next kick only after this one ends.
		if (isTutKick && !isAnimating)
		{
			StartCoroutine(Kick_TutConversion());
			isTutKick = false;
		}
	}
	
		IEnumerator Kick_TutConversion()
	{
		isAnimating = true;
		
		transform.parent = null;
		
		tutballAnim.SetTrigger("conv");
		
		List<Vector3> points = new List<Vector3> {transform.position, new Vector3 (kickTut1.x, kickTut1.y, - 5f) , new Vector3 (kickTut2.x, kickTut2.y, - 3f)};
		
		var spline = new GoSpline(points);
		
		yield return StartCoroutine(Go.to(transform, 1.5f, new GoTweenConfig().positionPath(spline).setEaseType(GoEaseType.CubicOut)).waitForCompletion());
		
		TutPlayer.isTutPracKick = true;
		
		isAnimating = false;
		
	}
}
