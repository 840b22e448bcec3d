/*
 * Awards tries on contact with this trigger. The player scores 5 when its closest player touches
 * it while carrying the ball above y 0 with no pass in flight. The enemy scores 5 when its closest
 * enemy touches it while defending below y 0. Each award names the conversion kicker, records
 * which side scored and switches game state. scoreOnce allows one award until a restart or enemy
 * kick reposition clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Boundaries : MonoBehaviour {

	bool scoreOnce;
	
	void Awake(){
		scoreOnce = false;
	}
	
	void Update(){
		// Either flag re-arms scoring for the next try.
		if(GameManager.isRestart || GameManager.isEnemyKickRePos){
			scoreOnce = false;
		}
	}
	
	void OnTriggerEnter2D(Collider2D ballCollider)
	{
		if(ballCollider.tag == "teamPlayer" || ballCollider.name == "player"){
			if(GameManager.isBallInHand && Ball.isPassCompleted == false && Ball.ballPos.y > 0 && ballCollider.GetComponent<Player>().isClosestPlayer && !scoreOnce){
				GameManager.score += 5;
				SoundEffectsHelper.Instance.MakeCheerSound();
				scoreOnce = true;
				
				GameManager.isKickedGUI = true;
				// Ball's conversion branch parents the ball to this kicker.
				Ball.kickPlayer = ballCollider.gameObject;
				GameManager.guiOnce = false;
				
				GameManager.instance.GameState(1);
				
				
				GameManager.isTackle = false;
				// false makes the conversion posts credit GameManager.score.
				Ball.isEnemyorPlayerScore = false;
				GameManager.instance.newKickReady = true;
			}
		}
		if(ballCollider.tag == "teamEnemy" || ballCollider.name == "enemy"){
			if(GameManager.isDefending && Ball.isPassCompleted == false && Ball.ballPos.y < 0 && ballCollider.GetComponent<Enemy>().isClosestEnemy && !scoreOnce){	
				GameManager.scoreEnemy += 5;
				SoundEffectsHelper.Instance.MakeCheerSound();
				scoreOnce = true;
				
				GameManager.isKickedGUI = true;
				Ball.kickPlayer = ballCollider.gameObject;
				GameManager.guiOnce = false;
				
				GameManager.instance.GameState(5);
				
				GameManager.isTackle = false;
				// true makes the conversion posts credit GameManager.scoreEnemy.
				Ball.isEnemyorPlayerScore = true;
			}
		}	
	}
	
	/// <summary>
	/// A carrier already in the in-goal when the pass reaches him scores once it has arrived.
	/// </summary>
	void OnTriggerStay2D(Collider2D ballCollider)
	{
		OnTriggerEnter2D(ballCollider);
	}
	
	/// <summary>
	/// Makes the same player award as the trigger, but sets newKickReady only after a one-second
	/// wait.
	/// </summary>
	private IEnumerator playerScore(GameObject tryPlayer){
		GameManager.score += 5;
		SoundEffectsHelper.Instance.MakeCheerSound();
		scoreOnce = true;
		
		GameManager.isKickedGUI = true;
		Ball.kickPlayer = tryPlayer;
		GameManager.guiOnce = false;
		
		GameManager.instance.GameState(1);
				
				
		GameManager.isTackle = false;
		Ball.isEnemyorPlayerScore = false;
		yield return new WaitForSeconds(1.0f);
		GameManager.instance.newKickReady = true;
	}


}
