/*
 * Drives the ball each frame. It finds the enemy nearest the ball along x, and the player nearest
 * along x when defending or by straight-line distance otherwise, and publishes their positions and
 * order through static fields. Depending on GameManager flags, it eases the ball to a hand offset
 * on its carrier, snaps it to a restart spot, or parents it to the kicker for a conversion.
 * Passes, restart kicks and conversion kicks are coroutines that tween the ball along a GoSpline.
 * Each one ends by reparenting the ball or switching game state, and isAnimating blocks a second
 * one from starting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Ball : MonoBehaviour {

	/// <summary>
	/// Each formation list gets five slots from Start_Postions, indexed by player or enemy order 0
	/// to 4.
	/// </summary>
	public static List<Vector2> startPlayerPos = new List<Vector2>();
	public static List<Vector2> tryPlayerPos = new List<Vector2>();
	public static List<Vector2> kickPlayerPos = new List<Vector2>();
	public static List<Vector2> startEnemyPos = new List<Vector2>();
	public static List<Vector2> tryEnemyPos = new List<Vector2>();
	public static List<Vector2> kickEnemyPos = new List<Vector2>();
	
	/// <summary>
	/// Set to 16.5 in Awake. Formation x values are multiples of pitchWidth / 6 = 2.75, so orders 0
	/// to 4 span -5.5 to 5.5.
	/// </summary>
	public static float pitchWidth;
	public static Vector2 ballPos;
	public static Vector2 passPos;
	public static float closestPlayerY;
	public static float closestPlayerX;
	/// <summary>
	/// Written by Update for the nearest unit. Pass reads closestEnemyOrder to choose passOrder.
	/// </summary>
	public static int closestPlayerOrder;
	public static float closestEnemyY;
	public static float closestEnemyX;
	public static int closestEnemyOrder;
	/// <summary>
	/// Restart kicks tween the ball to kickReciever, then give it to index kickRand of gamePlayers
	/// or gameEnemies.
	/// </summary>
	public static Vector2 kickReciever;
	public static int kickRand;
	
	public static GameObject ballPlayer;
	public static GameObject kickPlayer;
	public static GameObject defPlayer;
	public static GameObject[] gamePlayers;
	private GameObject[] gameEnemies;
	private GameObject[] gameOnlookers;
	
	private Transform postHit;
	private Transform postBall;
	
	/// <summary>
	/// Local offsets under the carrier: attackers hold the ball at y +1.1 and defenders or enemies
	/// at y -1.1. The two start vectors below are world positions used on restart.
	/// </summary>
	private Vector2 ballHold = new Vector2(1.1f, 1.1f);
	private Vector2 enemyHold = new Vector2(1.1f, -1.1f);
	private Vector2 newBallStart = new Vector2(0.1f,-0.1f);
	private Vector2 newerBallStart = new Vector2(0.1f,0.1f);
	private float ballDist, tempBallDist;
	private GoTween tween;
	private Animator ballAnim;
	
	private Transform _thisTrans;
	public static int passOrder;
	public static bool enemyPass, isEnemyorPlayerScore, isballReady, isPassCompleted, ballSwap;
	private int randOrder;
	/// <summary>
	/// convOnce limits the posts to one conversion score per kick. kickConvOnce allows one
	/// conversion kick until a restart re-arms it.
	/// </summary>
	private bool isAnimating, convOnce, kickConvOnce;
	
	// Use this for initialization
	void Awake () {
		
		// The static flags are reset here so that values left from an earlier scene do not carry
		// over.
		kickConvOnce = false;
		convOnce = false;
		isPassCompleted = false;
		ballSwap = false;
		enemyPass = false;
		isEnemyorPlayerScore = false;
		isAnimating = false;
		
		isballReady = true;
		pitchWidth = 16.5f;
		// Start_Postions runs after this, so its y offsets are measured from 0: for example,
		// startPlayerPos rows sit at y -8 and -4.
		ballPos = new Vector2 (0, 0);
	}

	void Start () {	

		_thisTrans = transform;
		postBall = _thisTrans.Find ("ball");
		postHit = _thisTrans.Find ("kickhit");
		postHit.gameObject.SetActive(false);
		ballAnim = GetComponent<Animator>();
		
		Start_Postions();
		
		gamePlayers = GameObject.FindGameObjectsWithTag ("teamPlayer");
		gameEnemies = GameObject.FindGameObjectsWithTag ("teamEnemy");
		gameOnlookers = GameObject.FindGameObjectsWithTag ("spec");
		
		// Order numbers follow the array order returned by the tag search, not the units' places
		// on the pitch.
		int i = 0;
		foreach(GameObject gameEnemy in gameEnemies){
			gameEnemy.GetComponent<Enemy>().enemyOrder = i;
			i++;
		}
		
		// Hidden enemies stay in gameEnemies, so Update still measures distances to them.
		if(GameManager.isPractice){
			foreach(GameObject gameEnemy in gameEnemies){
				gameEnemy.SetActive(false);
			}
		}
		
		i = 0;
		foreach(GameObject gamePlayer in gamePlayers){
			gamePlayer.GetComponent<Player>().playerOrder = i;
			i++;
		}
		
		foreach(GameObject onlookers in gameOnlookers){
			// Reading material gives each spectator its own material instance, so each one gets
			// its own random opaque colour.
			onlookers.GetComponent<Renderer>().material.color = new Color(Random.value, Random.value, Random.value, 1.0f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed first so the scans below, and the y checks in Boundaries, use this frame's
		// ball position.
		ballPos = _thisTrans.position;
	
		// Two-pass search. The first pass clears the flags and finds the minimum distance, with
		// 1000 as a starting value larger than any distance here. The second pass marks the first
		// unit at that distance. Example: enemies at x -5.5, -2.75, 0, 2.75, 5.5 with the ball at
		// x 1 give distances 6.5, 3.75, 1, 1.75, 4.5, so the enemy at x 0 is marked.
		tempBallDist = 1000;
		
		foreach(GameObject gameEnemy in gameEnemies){
			ballDist = Mathf.Abs(ballPos.x - gameEnemy.transform.position.x);
			gameEnemy.GetComponent<Enemy>().isClosestEnemy = false;
			if(ballDist < tempBallDist){
				tempBallDist = ballDist;		
			}
		}
		foreach(GameObject gameEnemy in gameEnemies){
			ballDist = Mathf.Abs(ballPos.x - gameEnemy.transform.position.x);	
			// Exact equality holds because the distance is recomputed by the same expression.
			// break keeps only the first of any tied units.
			if(ballDist == tempBallDist){
				gameEnemy.GetComponent<Enemy>().isClosestEnemy = true;
				closestEnemyX = gameEnemy.transform.position.x;
				closestEnemyY = gameEnemy.transform.position.y;
				closestEnemyOrder = gameEnemy.GetComponent<Enemy>().enemyOrder;
				break;
			}
		}
		
		// When defending, only the x distance counts. When attacking, the full 2D distance is
		// used.
		if(GameManager.isDefending){
			tempBallDist = 1000;
			foreach(GameObject gamePlayer in gamePlayers){
				ballDist = Mathf.Abs(ballPos.x - gamePlayer.transform.position.x);
				gamePlayer.GetComponent<Player>().isClosestPlayer = false;
				if(ballDist < tempBallDist){
					tempBallDist = ballDist;		
				}
			}
			foreach(GameObject gamePlayer in gamePlayers){
				ballDist = Mathf.Abs(ballPos.x - gamePlayer.transform.position.x);	
				if(ballDist == tempBallDist){
					gamePlayer.GetComponent<Player>().isClosestPlayer = true;
					defPlayer = gamePlayer;
					closestPlayerY = gamePlayer.transform.position.y;
					closestPlayerX = gamePlayer.transform.position.x;
					closestPlayerOrder = gamePlayer.GetComponent<Player>().playerOrder;
					break;
				}
			}
		}else{
			tempBallDist = 1000;
			foreach(GameObject gamePlayer in gamePlayers){
				ballDist = Vector2.Distance (ballPos, gamePlayer.transform.position);
				gamePlayer.GetComponent<Player>().isClosestPlayer = false;
				if(ballDist < tempBallDist){
					tempBallDist = ballDist;		
				}
			}
			foreach(GameObject gamePlayer in gamePlayers){
				ballDist = Vector2.Distance (ballPos, gamePlayer.transform.position);	
				if(ballDist == tempBallDist){
					gamePlayer.GetComponent<Player>().isClosestPlayer = true;
					closestPlayerY = gamePlayer.transform.position.y;
					closestPlayerX = gamePlayer.transform.position.x;
					closestPlayerOrder = gamePlayer.GetComponent<Player>().playerOrder;
					if(GameManager.isDefending){
						defPlayer = gamePlayer;
					}
					break;
				}
			}
		}
		
		if(GameManager.isBallInHand){
			// Skips while a pass is pending or flying, so the Lerp does not fight the pass tween
			// over position. The defending branch below skips only while a pass is flying, so a
			// pending pass's ball lying in the in-goal is eased back into range.
			if(ballPlayer != null && PlayInput.isPass == false && !isPassCompleted){
				// Each frame closes 40% of the remaining gap to ballHold, so the ball settles onto
				// the carrier within a few frames.
				_thisTrans.localPosition = Vector2.Lerp (_thisTrans.localPosition, ballHold, 0.4f);
			}
		}else{
			if(GameManager.isDefending){
				if(ballPlayer != null && !isPassCompleted){
					_thisTrans.localPosition = Vector2.Lerp (_thisTrans.localPosition, enemyHold, 0.4f);
				}
			}else{
				// Both restart branches snap the ball to a fixed world point, show the ball sprite
				// again and re-arm the conversion kick.
				if(GameManager.isRestart){
					_thisTrans.position = newBallStart;
					postBall.gameObject.SetActive(true);
					postBall.localPosition = Vector3.zero;
					isballReady = true;
					kickConvOnce = false;
					GameManager.isTackle = false;
				}else{
					if(GameManager.isKickReStart){
						_thisTrans.position = newerBallStart;
						postBall.gameObject.SetActive(true);
						postBall.localPosition = Vector3.zero;
						isballReady = true;
						kickConvOnce = false;
						GameManager.isTackle = false;
					}else{
						// The isAnimating check stops a new restart coroutine from starting each
						// frame while the reposition flag stays set.
						if(GameManager.isKickRePos && !isAnimating){
							StartCoroutine(Kick_Restart ());
						}else{
							if(GameManager.isEnemyKickRePos && !isAnimating){
								StartCoroutine(Kick_EnRestart ());
							}else{
								// isEnemyorPlayerScore is forced false here so a posts hit credits
								// the player. The enemy branch keeps the true value that
								// Boundaries set for the enemy try.
								if(GameManager.isConversion){
									if(kickPlayer != null){
										_thisTrans.parent = kickPlayer.transform;
										_thisTrans.localScale = new Vector3(5f, 5f, 5f);

										isEnemyorPlayerScore = false;
										_thisTrans.localPosition = ballHold;
										
										postHit.gameObject.transform.localPosition = Vector3.zero;
									}
								}else{
									if(GameManager.isEnemyConversion){
										if(kickPlayer != null){
											_thisTrans.parent = kickPlayer.transform;
											
											_thisTrans.localScale = new Vector3(5f, 5f, 5f);
											_thisTrans.localPosition = enemyHold;
									
											postHit.gameObject.transform.localPosition = Vector3.zero;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		if(kickConvOnce == false && PlayInput.isKick && !isAnimating){
			// Clearing kickPlayer stops the conversion branch above from pinning the ball to the
			// kicker while the kick tween runs.
			kickPlayer = null;
			StartCoroutine(Kick_Conversion());
			kickConvOnce = true;
			PlayInput.isKick = false;
		}
	
		if(PlayInput.isPass){
			
			// A pass is accepted only while the ball is above y -12 when defending, or below y 12
			// when attacking. Otherwise isPass stays set and is checked again next frame.
			// isPassCompleted is set before the coroutine so the hand Lerp stops.
			if(GameManager.isDefending && _thisTrans.position.y > -12f){
				isPassCompleted = true;
				GameManager.isTackle = false;
				if(!isAnimating){
					StartCoroutine(Pass ());
				}
				GameManager.isLastTackle = false;
				PlayInput.isPass = false;
			}else{
				if(GameManager.isBallInHand){
					if(_thisTrans.position.y < 12f){
						isPassCompleted = true;
						GameManager.isTackle = false;
						if(!isAnimating){
							StartCoroutine(Pass ());
						}
						GameManager.isLastTackle = false;
						PlayInput.isPass = false;
					}
				}
			}
		}
		
		// While a tackle is flagged, the ball is reparented to the carrier every frame.
		if(GameManager.isTackle && ballPlayer != null){
			_thisTrans.parent = ballPlayer.transform;
		}
		
		// ballSwap is a one-shot request to move the ball onto the current ballPlayer.
		if(ballSwap){
			_thisTrans.parent = ballPlayer.transform;
			ballSwap = false;
		}
	}
	
	void OnTriggerEnter2D(Collider2D ballCollider){
		if(ballCollider.tag == "teamEnemy" || ballCollider.tag == "teamPlayer"){
			// Stops physics contact between the ball and any player or enemy, so units do not push
			// the ball.
			Physics2D.IgnoreCollision(_thisTrans.GetComponent<Collider2D>(), ballCollider);
		}
		
		if(GameManager.isConversion || GameManager.isEnemyConversion){
			// convOnce limits each kick to one 2-point award. Only the restart kicks clear it.
			if(!convOnce && ballCollider.tag == "posts"){
				if(isEnemyorPlayerScore){
					GameManager.scoreEnemy += 2;
				}else{
					GameManager.score += 2;
				}
				convOnce = true;
			}
		}
	}
	
	/// <summary>
	/// Flies the ball in a straight line to passPos over 0.4 s, then attaches it to whoever
	/// ballPlayer is at that moment. It then picks the next passOrder from the nearest enemy's
	/// order: 4 gives 3, 0 gives 1, 2 gives a random one of 0, 1, 3 or 4, and any other order gives
	/// a neighbour one below or above.
	/// </summary>
	IEnumerator Pass(){
		isAnimating = true;
		
		List<Vector3> points = new List<Vector3>
		{
			_thisTrans.position,
			passPos,
		};
  		var spline = new GoSpline(points);
		yield return StartCoroutine(	
		Go.to (_thisTrans, 0.4f, new GoTweenConfig ()
		    .positionPath (spline)
			.setEaseType(GoEaseType.Linear)
		    ).waitForCompletion ());
		if(ballPlayer != null){
			_thisTrans.parent = ballPlayer.transform;	
			_thisTrans.localScale = new Vector3(5f, 5f, 5f);
		}
		if(closestEnemyOrder == 4){
			passOrder = 3;
		}else{
			if(closestEnemyOrder == 0){
				passOrder = 1;
			}else{
				if(closestEnemyOrder == 2){
					passOrder = 2;
					while(passOrder == 2){
						// The integer Random.Range excludes its upper bound, so each draw is 0 to
						// 4. Redrawing until the result is not 2 rules out the middle slot.
						passOrder = Random.Range(0,5);
					}
				}else{
					// Random.Range(1,3) is 1 or 2, so rand is -1 or +1. Example: closestEnemyOrder
					// 3 gives passOrder 2 or 4.
					int rand = Random.Range(1,3)*2 - 3;
					passOrder = closestEnemyOrder + rand;
				}
			}
		}
		// Clearing this re-enables the hand Lerp and allows Boundaries to award a try again.
		isPassCompleted = false;
		isAnimating = false;
	}
	
	/// <summary>
	/// Clears the steering input, flies the ball to kickReciever over 2 s with QuartOut easing,
	/// then gives it to the player at kickRand, resets the tackle count and calls GameState(2).
	/// </summary>
	IEnumerator Kick_Restart(){
		isAnimating = true;
		ballAnim.SetTrigger("kick");
		PlayInput.playerDir = 0;
		PlayInput.touchLeft = false;
		PlayInput.touchRight = false;
		convOnce = false;
		List<Vector3> points = new List<Vector3>
		{
			_thisTrans.position,
			kickReciever,
		};
		var spline = new GoSpline(points);
		yield return StartCoroutine(	
		Go.to (_thisTrans, 2f, new GoTweenConfig ()
		    .positionPath (spline)
			.setEaseType(GoEaseType.QuartOut)
		    ).waitForCompletion ());
		// kickRand must be a valid index into gamePlayers, which with five players means 0 to 4.
		ballPlayer = gamePlayers[kickRand];
		_thisTrans.parent = ballPlayer.transform;
		GameManager.tackleCount = 0;
		GameManager.instance.GameState(2);
		PlayInput.isClearance = false;
		isAnimating = false;
	}
	
	/// <summary>
	/// Same flight as Kick_Restart, but it gives the ball to an enemy and calls GameState(3).
	/// passOrder follows the edge rule used in Pass, except that receiver 2 gives 1 or 3 instead of
	/// a random slot.
	/// </summary>
	IEnumerator Kick_EnRestart(){
		isAnimating = true;
		ballAnim.SetTrigger("kick");
		convOnce = false;
		PlayInput.playerDir = 0;
		PlayInput.touchLeft = false;
		PlayInput.touchRight = false;
		List<Vector3> points = new List<Vector3>
		{
			_thisTrans.position,
			kickReciever,
		};
		var spline = new GoSpline(points);
		yield return StartCoroutine(	
		Go.to (_thisTrans, 2f, new GoTweenConfig ()
		    .positionPath (spline)
			.setEaseType(GoEaseType.QuartOut)
		    ).waitForCompletion ());
		ballPlayer = gameEnemies[kickRand];
		_thisTrans.parent = ballPlayer.transform;
		if(kickRand == 4){
			passOrder = 3;
		}else{
			if(kickRand == 0){
				passOrder = 1;
			}else{
				// Offsets from the receiver's order, so the next pass goes to a neighbour.
				int rand = Random.Range(1, 3) * 2 - 3;
				passOrder = kickRand + rand;
			}
		}
		PlayInput.isClearance = false;
		GameManager.instance.GameState(3);
		isAnimating = false;
	}
	
	/// <summary>
	/// Detaches the ball and swaps the ball sprite for the kick-hit object. It then tweens through
	/// two points taken from PlayInput over 1.5 s with CubicOut easing, while OnTriggerEnter2D may
	/// score the posts. Afterwards it sets isLastTackle and calls GameState(0) after a player
	/// conversion or GameState(6) after an enemy one.
	/// </summary>
	IEnumerator Kick_Conversion(){
		isAnimating = true;
		isballReady = false;
		_thisTrans.parent = null;
		postBall.gameObject.SetActive(false);
		postHit.gameObject.SetActive(true);
		ballAnim.SetTrigger("conv");
		List<Vector3> points = new List<Vector3>
		{
			_thisTrans.position,
			new Vector3(PlayInput.kickPos1.x, PlayInput.kickPos1.y, -5),
			new Vector3(PlayInput.kickPos2.x, PlayInput.kickPos2.y, -3f),
		};
		var spline = new GoSpline(points);
		yield return StartCoroutine(	
		Go.to (_thisTrans, 1.5f, new GoTweenConfig ()
		    .positionPath (spline)
			.setEaseType(GoEaseType.CubicOut)
		    ).waitForCompletion ());
		// isLastTackle is always set outside a tournament. In a tournament it is skipped only at
		// half time with level scores: at 10 to 10 it stays unchanged, at 12 to 10 it is set.
		if(Menu.isTourn){
			if(!GameManager.isHalfTime){
				GameManager.isLastTackle = true;
			}else{
				if(GameManager.isHalfTime && GameManager.score != GameManager.scoreEnemy){
					GameManager.isLastTackle = true;
				}
			}	
		}else{
			GameManager.isLastTackle = true;
		}
		PlayInput.isKick = false;
		if(!isEnemyorPlayerScore){
			GameManager.instance.GameState(0);
		}else{
			GameManager.instance.GameState(6);
		}
		postHit.gameObject.SetActive(false);
		isAnimating = false;
	}
	
	/// <summary>
	/// Builds the fixed five-slot formations. Example: startPlayerPos puts order 0 at (-5.5, -8), 1
	/// at (-2.75, -4), 2 at (0, -8), 3 at (2.75, -4) and 4 at (5.5, -8).
	/// </summary>
	void Start_Postions(){
		startPlayerPos.Add (new Vector2(-2 * pitchWidth / 6, ballPos.y - 8));
		startPlayerPos.Add (new Vector2(-1 * pitchWidth / 6, ballPos.y - 4));
		startPlayerPos.Add (new Vector2(0, ballPos.y - 8));
		startPlayerPos.Add (new Vector2(1 * pitchWidth / 6, ballPos.y - 4));
		startPlayerPos.Add (new Vector2(2 * pitchWidth / 6, ballPos.y - 8));
		
		startEnemyPos.Add (new Vector2(-2 * pitchWidth / 6, ballPos.y + 1));
		startEnemyPos.Add (new Vector2(-1 * pitchWidth / 6, ballPos.y + 1));
		// The middle enemy slot is the fixed point (0, 0) rather than ballPos.y + 1 like its
		// neighbours.
		startEnemyPos.Add (new Vector2(0, 0));
		startEnemyPos.Add (new Vector2(1 * pitchWidth / 6, ballPos.y + 1));
		startEnemyPos.Add (new Vector2(2 * pitchWidth / 6, ballPos.y + 1));
		
		tryEnemyPos.Add (new Vector2(-2 * pitchWidth / 6, 11.3f));
		// -0.75 * 16.5 / 6 gives x -2.0625, so the inner slots here sit closer to the middle than
		// in the start rows.
		tryEnemyPos.Add (new Vector2(-0.75f * pitchWidth / 6, 11.5f));
		tryEnemyPos.Add (new Vector2(0, 11f));
		tryEnemyPos.Add (new Vector2(0.75f * pitchWidth / 6, 11f));
		tryEnemyPos.Add (new Vector2(2 * pitchWidth / 6, 11.2f));
		
		tryPlayerPos.Add (new Vector2(-2 * pitchWidth / 6, -1));
		tryPlayerPos.Add (new Vector2(-0.75f * pitchWidth / 6, -1));
		tryPlayerPos.Add (new Vector2(0, 0));
		tryPlayerPos.Add (new Vector2(0.75f * pitchWidth / 6, -1));
		tryPlayerPos.Add (new Vector2(2 * pitchWidth / 6, -1));
		
		kickEnemyPos.Add (new Vector2(-2 * pitchWidth / 6, ballPos.y + 8));
		kickEnemyPos.Add (new Vector2(-1 * pitchWidth / 6, ballPos.y + 4));
		kickEnemyPos.Add (new Vector2(0 * pitchWidth / 6, ballPos.y + 8));
		kickEnemyPos.Add (new Vector2(1 * pitchWidth / 6, ballPos.y + 4));
		kickEnemyPos.Add (new Vector2(2 * pitchWidth / 6, ballPos.y + 8));
		
		kickPlayerPos.Add (new Vector2(-2 * pitchWidth / 6, -11));
		kickPlayerPos.Add (new Vector2(-0.75f * pitchWidth / 6, -11.2f));
		kickPlayerPos.Add (new Vector2(0 * pitchWidth / 6, -11));
		kickPlayerPos.Add (new Vector2(0.75f * pitchWidth / 6, -11.1f));
		kickPlayerPos.Add (new Vector2(2 * pitchWidth / 6, -11.3f));
	}
}
