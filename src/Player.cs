using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Drives one team player through the match states set as static flags on GameManager; each state
/// starts at most one movement coroutine at a time, guarded by isAnimating.
/// </summary>
public class Player : MonoBehaviour {
	public int playerOrder;
	public bool isClosestPlayer;
	public float actSpeed, actSpeedX;
	public Animator playAnim;
	private bool isReady;
	private Vector2 speed, defenceSpeed;
	private float backDist, sideDist, fractDen;
	Vector2 position;
	private int tackleChance;
	private Vector2 rePos, tacklePos;
	private Color teamColor;
	/// <summary>
	/// Four hand skin tones; Start picks one at random, so Random.Range(0, 4) must keep matching
	/// this count.
	/// </summary>
	private Color32 skin1 = new Color32(191,123,0,255), skin2 = new Color32(158,111,69,255), skin3 = new Color32(88,58,31,255), skin4 = new Color32(255, 226, 163, 255);
	private bool isAnimating, convOnce;
	private Transform hitOrb;
	private bool runOnce;
	private Rigidbody2D _thisRB;
	private Transform _thisTrans; 
	public GameObject hand1, hand2, footR, footL;
	private float tmSpeed;

	void Start () {
		tmSpeed = Teams.teamSpeed;

		int skinRand = UnityEngine.Random.Range(0, 4);
		if(skinRand == 0) {
			hand1.GetComponent<SpriteRenderer>().color = skin1;
			hand2.GetComponent<SpriteRenderer>().color = skin1;
		}
		if(skinRand == 1) {
			hand1.GetComponent<SpriteRenderer>().color = skin2;
			hand2.GetComponent<SpriteRenderer>().color = skin2;
		}
		if(skinRand == 2) {
			hand1.GetComponent<SpriteRenderer>().color = skin3;
			hand2.GetComponent<SpriteRenderer>().color = skin3;
		}
		if(skinRand == 3) {
			hand1.GetComponent<SpriteRenderer>().color = skin4;
			hand2.GetComponent<SpriteRenderer>().color = skin4;
		}

		//set variables
		convOnce = false;
		isReady = true;
		playAnim = GetComponent<Animator>();
		// Teams.teamColour is read as 0-255 channels and scaled to the 0-1 range Color expects,
		// e.g. 128 becomes about 0.5.
		teamColor = new Color(Teams.teamColour.r / 255f, Teams.teamColour.g / 255f, Teams.teamColour.b / 255f);
		actSpeed = 0f;
		tackleChance = 0;
		_thisRB = GetComponent<Rigidbody2D>();
		_thisTrans = transform;
		GetComponent<SpriteRenderer>().color = teamColor;
		hitOrb = _thisTrans.Find("hitOb");
		// Negative y pushes defenders down the pitch toward the attacking enemy, 1.5 times the
		// enemy speed.
		defenceSpeed = new Vector2(0f, -1.5f * Teams.enemySpeed);
	}

	void Update () {
		//stay in play
		_thisTrans.position = new Vector2(Mathf.Clamp(_thisTrans.position.x, -8.5f, 8.25f), Mathf.Clamp(_thisTrans.position.y, -13.5f, 13.5f));

		//set own speed
		if(GameManager.isBallInHand == true) {
			// actSpeed and actSpeedX are refreshed only while the ball is in hand and keep their
			// last values otherwise.
			actSpeed = _thisRB.velocity.y;
			actSpeedX = _thisRB.velocity.x;
		}
		//if bool runOnce and ball carrying animation finished, turn animation off
		else if(runOnce) {
			playAnim.SetBool("isRunning", false);
			runOnce = false;
		}
		//turn on running speed for ball carrier in game state
		if(isClosestPlayer == true) {
			speed = new Vector2(PlayInput.playerDir * tmSpeed, 5f * tmSpeed);
		}
		// Players level with or ahead of the ball drift back at a fixed speed while those behind
		// push forward, keeping support play behind the carrier.
		if(isClosestPlayer == false && _thisTrans.position.y >= Ball.ballPos.y) {
			speed = new Vector2(0f, -2f);
		}
		if(isClosestPlayer == false && _thisTrans.position.y < Ball.ballPos.y) {
			speed = new Vector2(0f, 4 * tmSpeed);
		}
	}

	void FixedUpdate () {
		//
		//GAME STATE SWITCH FUNCTIONS
		//
		//if ball in hand
		if(GameManager.isBallInHand == true) {
			//if tackling stop
			if(GameManager.isTackle == true) {
				// Move_Game runs repeatedly during a tackle, each time regrouping the line around
				// the closest player's spot.
				if(!isAnimating) {
					StartCoroutine(Move_Game());
				}
				if(runOnce) {
					playAnim.SetBool("isRunning", false);
					runOnce = false;
				}
			}
			//if not tackling...
			else {
				//run in play direction
				_thisRB.AddForce(speed);
				if(!runOnce) {
					playAnim.SetBool("isRunning", true);
					runOnce = true;
				}
			}
		}
		//if restart
		else if(GameManager.isRestart == true) {
			convOnce = false;
			//get in position for kick off
			if(!isAnimating) {
				StartCoroutine(Move_Start());
			}
		}
		//if kick reposition
		else if(GameManager.isKickRePos == true) {
			//get in position for kick
			if(!isAnimating) {
				StartCoroutine(Move_Restart());
			}
		}
		//if conversion
		else if(GameManager.isConversion == true) {
			//get in position for try conversion
			if(convOnce == false && !isAnimating && !isClosestPlayer) {
				StartCoroutine(Move_Try());
				convOnce = true;
			}
			else if (isClosestPlayer == true && GameManager.instance.newKickReady == true) {
				// The kicker eases 4% of the remaining distance toward y = 6 each physics step, so
				// it approaches but never quite arrives.
				_thisTrans.position = Vector2.Lerp(_thisTrans.position, new Vector2(_thisTrans.position.x, 6f), 0.04f);
			}
		}
		//if defending
		else if(GameManager.isDefending == true) {
			//check to see if player should try to take ball
			//if closest player and hit touch screen, try a tackle
			if(isClosestPlayer == true && PlayInput.isHit == true && !isAnimating) {
				//set new tackle position at that player's y position
				tacklePos = new Vector2(Ball.ballPlayer.transform.position.x, Ball.ballPlayer.transform.position.y - 2f);
				StartCoroutine(Move_Tackle());
				// Input is consumed here so one touch starts one tackle, and isReady stays false
				// until Move_Tackle ends.
				PlayInput.isHit = false;
				isReady = false;
			}
			//if both tackle force field has finished, move back to position in team formation
			else if (GameManager.isTackle == true && !isAnimating) {
				StartCoroutine(Move_RePos());
			}
			//if not closest player...
			else if(isClosestPlayer == false) {
				//run towards ball
				if(_thisTrans.position.y >= -9.5f) {
					_thisRB.AddForce(defenceSpeed);
				}
			}
			//if closest player allow them to tackle when ready in game
			if(isClosestPlayer == true) {
				PlayInput.playerOkToTackle = isReady;
			}
		}
		//if start of second half
		else if(GameManager.isKickReStart == true) {
			//set tackle force field to be seen
			if (hitOrb.gameObject.activeSelf == false) {
				hitOrb.gameObject.SetActive(true);
			}
			//get in formation for restart
			if(!isAnimating) {
				StartCoroutine(Move_Try());
			}
		}
		//if enemy in conversiom
		else if(GameManager.isEnemyConversion == true) {
			//set tackle force fiedl to not be seen
			if (hitOrb.gameObject.activeSelf == true) {
				hitOrb.gameObject.SetActive(false);
			}
			//get in formation for defending try conversion
			if(!isAnimating) {
				StartCoroutine(Move_Conversion());
			}
		}
		//if enemy kick reposition, get in position
		else if(GameManager.isEnemyKickRePos == true) {
			// Sets tackleCount to 1 ahead of the enemy restart, so the next tackle increments it
			// from there.
			GameManager.tackleCount = 1;
			//get in formation for defending restart
			if(!isAnimating) {
				StartCoroutine(Move_ReKick());
			}
		}
	}
	//
	//TACKLING
	//

	void OnTriggerEnter2D (Collider2D playCollider) {
		//if teammates collide, ignore the collision
		if(playCollider.tag == "teamPlayer") {
			Physics2D.IgnoreCollision(_thisTrans.GetComponent<Collider2D>(), playCollider);
		}

		//if enemy touches ball carrier if game is in defending state...
		if (playCollider.tag == "teamEnemy" && 
			GameManager.isDefending == true && 
			playCollider.gameObject == Ball.ballPlayer && 
			!GameManager.isTackle) {
			
			//tackle count keeps track of tackles allowed at one time
			GameManager.tackleCount++;

			SpecialEffectsHelper.Instance.Clouds(_thisTrans.position);
			// The upper bound is exclusive, so the roll falls in 0 .. tackleCount-1 and each
			// repeated tackle raises the top of the range.
			tackleChance = UnityEngine.Random.Range(0, GameManager.tackleCount);
			GameManager.isTackle = true;

			//if tackle chance beats defending tackle chance (highest of tackleCount)...
			if(tackleChance >= 3f * Teams.enemyTackle) {

				//new ball carrier is this gameObject
				Ball.ballPlayer = gameObject;

				//stop input
				PlayInput.playerDir = 0;
				PlayInput.touchLeft = false;
				PlayInput.touchRight = false;

				//if it's the last tackle allowed before the ball moves to new ball carrier
				if(!Menu.isTourn && !Menu.isLions) {
					GameManager.isLastTackle = true;
				}
				if(Menu.isTourn && !GameManager.isHalfTime) {
					GameManager.isLastTackle = true;
				}
				if(Menu.isLions && !GameManager.isHalfTime) {
					GameManager.isLastTackle = true;
				}
				if(Menu.isTourn && GameManager.isHalfTime && GameManager.score != GameManager.scoreEnemy) {
					GameManager.isLastTackle = true;
				}
				if(Menu.isLions && GameManager.isHalfTime && GameManager.score != GameManager.scoreEnemy) {
					GameManager.isLastTackle = true;
				}

				//trigger the tackle, reset bools and flip sides
				SoundEffectsHelper.Instance.MakeHitSound();
				playCollider.GetComponent<Enemy>().enemyAnim.SetTrigger("enemy_tackle");
				// isTackle is cleared both before and after GameState(2), so it stays false
				// whichever way that call leaves it.
				GameManager.isTackle = false;
				GameManager.instance.GameState(2);
				GameManager.tackleCount = 0;
				GameManager.isTackle = false;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D coll) {
		//if teammates collide, ignore the collision
		if(coll.gameObject.tag == "teamPlayer") {
			Physics2D.IgnoreCollision(_thisTrans.GetComponent<Collider2D>(), coll.gameObject.GetComponent<Collider2D>());
		}
	}

    //
    //MOVEMENT ANIMATIONS
    //

    IEnumerator Move_Start() {
		isAnimating = true;
		//set start position
		List<Vector3> points = new List<Vector3>() { _thisTrans.position, Ball.startPlayerPos[playerOrder] };
		GoSpline spline = new GoSpline(points);
		yield return StartCoroutine(Go.to(_thisTrans, 1f, new GoTweenConfig().positionPath(spline,false, GoLookAtType.None, null).setEaseType(GoEaseType.Linear)).waitForCompletion());
		isAnimating = false;
	}

	IEnumerator Move_Conversion() {
		isAnimating = true;
		//set start position
		List<Vector3> points = new List<Vector3>() { _thisTrans.position, Ball.kickPlayerPos[playerOrder] };
		GoSpline spline = new GoSpline(points);
		yield return StartCoroutine(Go.to(_thisTrans, 1f, new GoTweenConfig().positionPath(spline,false, GoLookAtType.None, null).setEaseType(GoEaseType.Linear)).waitForCompletion());
		GameManager.isKickedGUI = false;
		isAnimating = false;
	}

	IEnumerator Move_Restart() {
		isAnimating = true;
		//back distance based on restarter's position
		backDist = (Ball.kickReciever.y) - (Mathf.Abs(playerOrder - Ball.kickRand));
		//side distance switch statement based on restarter's position in formation
		if(Ball.kickRand == 2 || Ball.kickRand == 0 || Ball.kickRand == 4) {
			sideDist = (Ball.kickReciever.x) + (playerOrder - Ball.kickRand) * (Ball.pitchWidth) / 6f;
		}
		else if (Ball.kickRand == 1) {
			if (playerOrder > 1) {
				sideDist = (Ball.kickReciever.x) + (playerOrder - Ball.kickRand) * (Ball.pitchWidth) / 8f;
			}
			if (playerOrder <= 1) {
				sideDist = (Ball.kickReciever.x) + (playerOrder - Ball.kickRand) * (Ball.pitchWidth) / (4f);
			}
		}
		else if (Ball.kickRand == 3) {
			if (playerOrder < 3) {
				sideDist = (Ball.kickReciever.x) + (playerOrder - Ball.kickRand) * (Ball.pitchWidth) / (8f);
			}
			if (playerOrder >= 3) {
				sideDist = (Ball.kickReciever.x) + (playerOrder - Ball.kickRand) * (Ball.pitchWidth) / 4f;
			}
		}

		//set new position
		position = new Vector2 (sideDist - 0.2f, backDist - 0.2f);
		//set start position
		List<Vector3> points = new List<Vector3>() { _thisTrans.position, position };
		GoSpline spline = new GoSpline(points);
		yield return StartCoroutine(Go.to(_thisTrans, 0.75f, new GoTweenConfig().positionPath(spline,false, GoLookAtType.None, null).setEaseType(GoEaseType.Linear)).waitForCompletion());
		isAnimating = false;
	}

	IEnumerator Move_ReKick() {
		isAnimating = true;
		//set new position
		rePos = new Vector2 (Ball.startPlayerPos[playerOrder].x, Ball.kickReciever.y - 3f);
		//set start position
		List<Vector3> points = new List<Vector3>() { _thisTrans.position, rePos };
		GoSpline spline = new GoSpline(points);
		yield return StartCoroutine(Go.to(_thisTrans, 3f, new GoTweenConfig().positionPath(spline,false, GoLookAtType.None, null).setEaseType(GoEaseType.CubicOut)).waitForCompletion());
		isAnimating = false;
	}

	IEnumerator Move_RePos() {
		isAnimating = true;
		//set new position
		rePos = new Vector2 (Ball.startPlayerPos[playerOrder].x, Ball.ballPos.y - 2.5f);

		if(_thisTrans.position.y >= -9.5f) {
			rePos = new Vector2 (Ball.startPlayerPos[playerOrder].x, Ball.ballPos.y - 2.5f);
		}
		else {
			// Near the line, players regroup at a fixed y of -10.8 instead of following the ball.
			rePos = new Vector2 (Ball.startPlayerPos[playerOrder].x, -10.8f);
		}
		//set start position
		List<Vector3> points = new List<Vector3>() { _thisTrans.position, rePos };
		GoSpline spline = new GoSpline(points);
		yield return StartCoroutine(Go.to(_thisTrans, 1f, new GoTweenConfig().positionPath(spline,false, GoLookAtType.None, null).setEaseType(GoEaseType.CubicOut)).waitForCompletion());
		isAnimating = false;
	}

	IEnumerator Move_Tackle() {
		isAnimating = true;
		//set new position
		if(_thisTrans.position.y >= -9.5f) {
			rePos = tacklePos;
		}
		else {
			// Near the line the spline ends 1 unit past the tackle point, so the tackler bounces
			// back out of it.
			rePos = new Vector2(tacklePos.x, tacklePos.y + 1f);
		}
		//set start position
		List<Vector3> points = new List<Vector3>() { _thisTrans.position, tacklePos, rePos };
		GoSpline spline = new GoSpline(points);
		yield return StartCoroutine(Go.to(_thisTrans, 1.25f, new GoTweenConfig().positionPath(spline,false, GoLookAtType.None, null).setEaseType(GoEaseType.CubicOut)).waitForCompletion());
		isReady = true;
		isAnimating = false;
	}

	IEnumerator Move_Try() {
		isAnimating = true;
		//set start position
		List<Vector3> points = new List<Vector3>() { _thisTrans.position, Ball.tryPlayerPos[playerOrder] };
		GoSpline spline = new GoSpline(points);
		yield return StartCoroutine(Go.to(_thisTrans, 1f, new GoTweenConfig().positionPath(spline,false, GoLookAtType.None, null).setEaseType(GoEaseType.Linear)).waitForCompletion());
		GameManager.isKickedGUI = false;
		isAnimating = false;
	}

	IEnumerator Move_Game() {
		isAnimating = true;
		//backwards when back, forward when forward
		backDist = (Ball.closestPlayerY) - (Mathf.Abs(playerOrder - Ball.closestPlayerOrder));
		if(Ball.closestPlayerOrder == 2) {
			if(playerOrder >= 2) {
				sideDist = (Ball.closestPlayerX) + (playerOrder - Ball.closestPlayerOrder) * (Mathf.Abs(Ball.closestPlayerX - Ball.pitchWidth / 2f)) / (3f);
			}
			else if(playerOrder < 2) {
				sideDist = (Ball.closestPlayerX) + (playerOrder - Ball.closestPlayerOrder) * (Mathf.Abs(Ball.closestPlayerX + Ball.pitchWidth / 2f)) / (3f);
			}
		}
		else if(Ball.closestPlayerOrder == 0) {
			sideDist = (Ball.closestPlayerX) + (playerOrder - Ball.closestPlayerOrder) * (Mathf.Abs(Ball.pitchWidth / 2f - (Ball.closestPlayerX))) / (5f);
		}
		else if(Ball.closestPlayerOrder == 4) {
			sideDist = (Ball.closestPlayerX) + (playerOrder - Ball.closestPlayerOrder) * (Mathf.Abs(Ball.pitchWidth - (8f - Ball.closestPlayerX))) / (5f);
		}
		else if(Ball.closestPlayerOrder == 1) {
			if(playerOrder > 1) {
				sideDist = (Ball.closestPlayerX) + (playerOrder - Ball.closestPlayerOrder) * (Mathf.Abs(8f - Ball.closestPlayerX)) / (4f);
			}
			else if(playerOrder <= 1) {
				sideDist = (Ball.closestPlayerX) + (playerOrder - Ball.closestPlayerOrder) * (Mathf.Abs(-8.5f - Ball.closestPlayerX)) / (2f);
			}
		}
		else if(Ball.closestPlayerOrder == 3) {
			if(playerOrder < 3) {
				sideDist = (Ball.closestPlayerX) + (playerOrder - Ball.closestPlayerOrder) * (Mathf.Abs(-8.5f - Ball.closestPlayerX)) / (4f);
			}
			else if(playerOrder >= 3) {
				sideDist = (Ball.closestPlayerX) + (playerOrder - Ball.closestPlayerOrder) * (Mathf.Abs(8f - Ball.closestPlayerX)) / (2f);
			}
		}

		//set new position
		position = new Vector2 (sideDist, backDist);
		//set start position
		List<Vector3> points = new List<Vector3>() { _thisTrans.position, position  };
		GoSpline spline = new GoSpline(points);
		yield return StartCoroutine(Go.to(_thisTrans, 0.5f, new GoTweenConfig().positionPath(spline,false, GoLookAtType.None, null).setEaseType(GoEaseType.Linear)).waitForCompletion());
		isAnimating = false;
	}
}
