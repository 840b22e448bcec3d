/*
 * Drives one computer-controlled opponent. Each frame, Update clamps it to the pitch, measures its
 * distance to the closest player, runs a five-second tackle timeout and, while
 * GameManager.isDefending, may pick a side step, pass or clearance. FixedUpdate then applies
 * forces or starts a Go tween coroutine, chosen by the first GameManager phase flag that is set.
 * The tween coroutines share isAnimating, so at most one runs per enemy at a time, and they read
 * target slots from Ball arrays indexed by enemyOrder. When this enemy touches the ball carrier,
 * OnTriggerEnter2D counts the tackle and may hand the ball to this enemy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour
{
	/// <summary>
	/// Index into Ball.startEnemyPos, kickEnemyPos, tryEnemyPos and gamePlayers, and compared with
	/// Ball.passOrder and Ball.closestEnemyOrder; Move_Hit spaces the line by the difference
	/// between orders.
	/// </summary>
	public int enemyOrder;
	/// <summary>
	/// Never assigned in this class. Only the closest enemy runs the tackle timeout, chases inside
	/// tackleDist, gets lateral steps in attackSpeed and may choose a move.
	/// </summary>
	public bool isClosestEnemy;
	public Animator enemyAnim;

	/// <summary>
	/// Four hand tints; Start picks one at random and applies it to both hand sprites.
	/// </summary>
	Color32 skin1 = new Color32(191, 123, 0, 255);
	Color32 skin2 = new Color32(158, 111, 69, 255);
	Color32 skin3 = new Color32(88, 58, 31, 255);
	Color32 skin4 = new Color32(255, 226, 163, 255);

	/// <summary>
	/// Blocks a second move decision in Update. It is cleared when a non-closest enemy sees
	/// PlayInput.isHit, or on contact with a teamPlayer while defending.
	/// </summary>
	bool hasMoved = false;
	bool okToMove;
	/// <summary>
	/// Last sampled rigidbody velocity, refreshed only while defending, used to lead pass targets.
	/// </summary>
	float enemySpeed = 0f;
	float enemySpeedX = 0f;
	int passOrder;
	float enSpeed;

	private Transform hitOrb;
	private Vector2 kickStart;
	/// <summary>
	/// Constant forces applied in FixedUpdate: defenceSpeed pushes down-pitch when this enemy is
	/// ahead of the ball, and defenceSpeed2 pushes up-pitch when it is level with or behind the
	/// ball.
	/// </summary>
	private Vector2 defenceSpeed;
	private Vector2 defenceSpeed2;
	/// <summary>
	/// Recomputed every Update; FixedUpdate applies it while defending with no tackle pending.
	/// </summary>
	private Vector2 attackSpeed;
	private GoTween tween;
	private float backDist, sideDist;
	private Vector2 position;
	private int tackleChance = 0;
	private float tackleX;
	private float tackleY;
	private float distToPlayer;
	/// <summary>
	/// Lateral component of the closest enemy's attackSpeed. InStep and SideStep set it for short
	/// spells and end by zeroing it.
	/// </summary>
	private float enemyStep = 0f;
	private Color enemyColor;
	/// <summary>
	/// Set for the whole of a tween, so FixedUpdate lets the current tween finish before starting a
	/// new phase target.
	/// </summary>
	private bool isAnimating = false;
	/// <summary>
	/// Chase radius, set to 4 for orders 0 and 4 and to 2 for the rest at a restart or kick
	/// restart. Until then it is 0, which only a distance of exactly zero satisfies.
	/// </summary>
	private float tackleDist;
	private Vector2 tacklePos;
	private float tackleTime = 0f;
	private Player tacklePlayer;
	/// <summary>
	/// Lets the closest enemy start Move_Kicker only once per enemy conversion; a kick restart
	/// clears it.
	/// </summary>
	private bool convOnce = false;
	/// <summary>
	/// 3 when Menu.isTourn, 4 when Menu.is6Nat, else 5. Multiplied by Teams.teamTackle, it is the
	/// value the tackle roll must reach.
	/// </summary>
	private int tackleLimit;
	/// <summary>
	/// Mirrors the animator's running bool, so SetBool is called only when the value changes.
	/// </summary>
	private bool runOnce = false;

	Rigidbody2D _thisRB;
	Transform _thisTrans;

	public GameObject hand1;
	public GameObject hand2;


	// Use this for initialization
	void Awake ()
	{
		convOnce = false;
		tackleTime = 0f;
		hasMoved = false;
		enemyStep = 0f;
		enemySpeed = 0f;
		enemySpeedX = 0f;
		tackleChance = 0;
		isAnimating = false;
	}

	void Start()
	{
		// Read once, so later changes to Teams.enemySpeed do not affect this enemy.
		enSpeed = Teams.enemySpeed;
		// The integer Random.Range excludes its upper bound, so skinRand is 0 to 3 and every
		// branch can occur.
		int skinRand = Random.Range (0, 4);
		if (skinRand == 0) {
			hand1.GetComponent<SpriteRenderer> ().color = skin1;
			hand2.GetComponent<SpriteRenderer> ().color = skin1;
		} else if (skinRand == 1) {
			hand1.GetComponent<SpriteRenderer> ().color = skin2;
			hand2.GetComponent<SpriteRenderer> ().color = skin2;
		} else if (skinRand == 2) {
			hand1.GetComponent<SpriteRenderer> ().color = skin3;
			hand2.GetComponent<SpriteRenderer> ().color = skin3;
		} else if (skinRand == 3) {
			hand1.GetComponent<SpriteRenderer> ().color = skin4;
			hand2.GetComponent<SpriteRenderer> ().color = skin4;
		}
		_thisRB = GetComponent<Rigidbody2D>();
		_thisTrans = transform;
		// Menu.isTourn wins over Menu.is6Nat if both are set.
		if (Menu.isTourn)
		{
			tackleLimit = 3;
		}
		else if (Menu.is6Nat)
		{
			tackleLimit = 4;
		}
		else {
			tackleLimit = 5;
		}
		enemyAnim = GetComponent<Animator> ();
		// Divides the 0-255 components into Color's 0-1 range; alpha is 1.
		enemyColor = new Color (Teams.enemyColour.r / 255f, Teams.enemyColour.g / 255f, Teams.enemyColour.b / 255f);
		// All forces scale with enSpeed. The defence push is randomised per enemy: with enSpeed
		// 1.5 and a roll of 3.2 it is (0, -4.8).
		defenceSpeed = new Vector2 (0f, -1f * Random.Range (3f, 4f) * enSpeed);
		defenceSpeed2 = new Vector2 (0f, 6f * enSpeed);
		attackSpeed = new Vector2 (0f, -4f * enSpeed);
		// The hitObEn child must exist. It stays hidden until Move_ReTry finishes, and Move_ReKick
		// and Move_Restart hide it again.
		hitOrb = _thisTrans.Find ("hitObEn");
		hitOrb.gameObject.SetActive (false);
		GetComponent<SpriteRenderer> ().color = enemyColor;
	}

	void Update()
	{
		// Clamped before the distance is measured, so every check this frame uses an on-pitch
		// position; x runs from -8.5 to 8.25.
		_thisTrans.position = new Vector2 (Mathf.Clamp (_thisTrans.position.x, -8.5f, 8.25f), Mathf.Clamp (_thisTrans.position.y, -13.5f, 13.5f));

		distToPlayer = Vector2.Distance (_thisTrans.position, new Vector2 (Ball.closestPlayerX, Ball.closestPlayerY));

		// While a tackle is pending, the closest enemy accumulates time, and OnTriggerExit2D
		// resets it. After 5 seconds the ball is turned over just as a successful tackle roll
		// would do.
		if (GameManager.isBallInHand && GameManager.isTackle && isClosestEnemy)
		{
			tackleTime += Time.deltaTime;
			if (tackleTime >= 5f){
				hasMoved = true;
				GameManager.isTackle = false;
				// The tackled player is the carrier, whichever enemy made the tackle.
				tacklePlayer = Ball.ballPlayer.GetComponent<Player> ();
				Ball.ballPlayer = gameObject;
				// isLastTackle is set unless Menu.isTourn or Menu.isLions is on at half time with
				// the scores level; OnTriggerEnter2D repeats the same chain.
				if (!Menu.isTourn && !Menu.isLions) {					
					GameManager.isLastTackle = true;
				} else if (Menu.isTourn && !GameManager.isHalfTime) {
					GameManager.isLastTackle = true;
				} else if (Menu.isLions && !GameManager.isHalfTime) {
					GameManager.isLastTackle = true;
				} else if (Menu.isTourn && GameManager.isHalfTime && GameManager.score != GameManager.scoreEnemy) {
					GameManager.isLastTackle = true;
				} else if (Menu.isLions && GameManager.isHalfTime && GameManager.score != GameManager.scoreEnemy) {
					GameManager.isLastTackle = true;
				}
				tacklePlayer.playAnim.SetTrigger ("tackle");
				SoundEffectsHelper.Instance.MakeHitSound();
				GameManager.instance.GameState(3);
				GameManager.tackleCount = 0;
				Ball.ballSwap = true;
				tackleTime = 0f;
			}
		}

		// Velocity is sampled only while defending; otherwise the last values remain, and the
		// running animation is switched off once.
		if (GameManager.isDefending) {
			enemySpeed = _thisRB.velocity.y;
			enemySpeedX = _thisRB.velocity.x;
		}
		else {
			if (runOnce) {
				enemyAnim.SetBool ("isEnemyRunning", false);
				runOnce = false;
			}
		}
		if (isClosestEnemy)
		{
			// Runs down-pitch at 5.1 times enSpeed. Near a side limit, InStep pushes it back: x
			// below -8 gives enemyStep 7.5, and x above 8 gives -7.5.
			attackSpeed = new Vector2 (enemyStep * enSpeed, -5.1f * enSpeed);
			if (_thisTrans.position.x<-8f)
				StartCoroutine(InStep(1));
			else if (_thisTrans.position.x >8f)
				StartCoroutine (InStep (2));
			okToMove = true;
		}
		else
		{
			okToMove = false;
		}

		// Other enemies head down-pitch when ahead of the ball; otherwise they use (0, 4)
		// regardless of enSpeed.
		if (!isClosestEnemy && _thisTrans.position.y > Ball.ballPos.y) {
			attackSpeed = new Vector2 (0f, -4f*enSpeed);
		} else if (!isClosestEnemy && _thisTrans.position.y <= Ball.ballPos.y) {
			attackSpeed = new Vector2 (0f, 4f);
		}
		if (!isClosestEnemy && PlayInput.isHit)
		{
			hasMoved = false;
		}

		// A move is chosen only within 2 units of the closest player, with no tackle pending, no
		// pass in flight and hasMoved clear.
		if (GameManager.isDefending && okToMove && !hasMoved && !GameManager.isTackle && !PlayInput.isPass && distToPlayer<2.0f)
		{
			int enemyDo;
			// At y 3 or below the roll is 0 to 3, so clearance (roll 4) is only possible further
			// up-pitch. Rolls 2 and 3 side-step, and 0 and 1 request a pass. Roll 4 needs score
			// minus scoreEnemy of at most 12, but hasMoved is set either way.
			if (_thisTrans.position.y <= 3f) {
				enemyDo = Random.Range (0, 4);
			} else {
				enemyDo = Random.Range (0, 5);
			}
			if (enemyDo == 3)
			{
				StartCoroutine (SideStep ());
			}
			else if (enemyDo == 2)
			{
				StartCoroutine (SideStep ());
			}
			else if (enemyDo == 1)
			{
				Ball.enemyPass = true;
			}
			else if (enemyDo == 0)
			{
				Ball.enemyPass = true;
			}
			else if (enemyDo == 4 && GameManager.score - GameManager.scoreEnemy <= 12)
			{
				PlayInput.isClearance = true;
			}
			hasMoved = true;
		}
		// Every enemy sees Ball.enemyPass, but only the one matching Ball.passOrder acts. It takes
		// the pass only if it is up-pitch of the ball, and it clears the flag either way.
		if (Ball.enemyPass && enemyOrder == Ball.passOrder)
		{
			if (_thisTrans.position.y > Ball.ballPos.y) {
				Ball.ballPlayer = gameObject;
				// Leads the target: an enemy at (2, 5) moving (1, -3) gives (2 + 0.6 + 0.2, 5 -
				// 2.7 - 0.2) = (2.8, 2.1).
				Ball.passPos = new Vector2 ((_thisTrans.position.x + enemySpeedX * .6f + .2f), (_thisTrans.position.y + enemySpeed * .9f - 0.2f));
				PlayInput.isPass = true;
			}
			Ball.enemyPass = false;
		}
	}

	void FixedUpdate () 
	{
		// Branches are tested in order and only the first set phase flag acts, so isBallInHand
		// overrides isDefending, for example.
		if (GameManager.isBallInHand)
		{
			// Homes in by lerp. With a 0.02 s fixed step it closes 5% of the gap per step below y
			// 9.5 and 10% above.
			if (isClosestEnemy && distToPlayer <= tackleDist){
				if (_thisTrans.position.y < 9.5f) {
					_thisTrans.position = Vector2.Lerp (_thisTrans.position, new Vector2 (Ball.closestPlayerX, Ball.closestPlayerY), Time.deltaTime*2.5f);
				} else {
					_thisTrans.position = Vector2.Lerp (_thisTrans.position, new Vector2 (Ball.closestPlayerX, Ball.closestPlayerY), Time.deltaTime*5f);
				}
			}
			else if (Mathf.Abs (enemyOrder - Ball.closestEnemyOrder) == 1 && !GameManager.isTackle) {
				if (_thisTrans.position.y <= Ball.ballPos.y && !isAnimating) {
					StartCoroutine (Move_Tackle ());
				}
			}
			else if (GameManager.isTackle) {
				if (!isAnimating) {
					StartCoroutine (Move_Game ());
				}
			}
			else if (_thisTrans.position.y < 10.5f)
			{
				if (_thisTrans.position.y > Ball.ballPos.y)
					_thisRB.AddForce (defenceSpeed);
				else
					_thisRB.AddForce (defenceSpeed2);
			}
		}
		else if (GameManager.isRestart)
		{
			if (!isAnimating) {
				StartCoroutine (Move_Start ());
			}
			if (enemyOrder == 0 || enemyOrder == 4) {
				tackleDist = 4f;
			} else {
				tackleDist = 2f;
			}
		}
		else if (GameManager.isKickRePos)
		{
			if (!isAnimating) {
				StartCoroutine (Move_Restart ());
			}
		}
		else if (GameManager.isConversion)
		{
			if (!isAnimating)
			{
				StartCoroutine (Move_Try ());
			}
		}
		else if (GameManager.isDefending)
		{
			if (GameManager.isTackle)
			{
				if (!isAnimating) {
					StartCoroutine (Move_Hit ());
				}
				if (runOnce) {
					enemyAnim.SetBool ("isEnemyRunning", false);
					runOnce = false;
				}
			}
			else
			{
				_thisRB.AddForce (attackSpeed);
				if (!runOnce) {
					enemyAnim.SetBool ("isEnemyRunning", true);
					runOnce = true;
				}
			}
		}
		else if (GameManager.isKickReStart)
		{
			convOnce = false;
			if (!isAnimating) {
				StartCoroutine (Move_ReTry ());
			}
			if (enemyOrder == 0 || enemyOrder == 4) {
				tackleDist = 4f;
			} else {
				tackleDist = 2f;
			}
		}
		else if (GameManager.isEnemyConversion)
		{
			// Non-closest enemies return to their start slots; the closest walks to the kicking
			// spot once.
			if (!isAnimating && !isClosestEnemy)
			{
				StartCoroutine (Move_Start ());
			}
			else if (isClosestEnemy && !isAnimating && !convOnce) {
				StartCoroutine (Move_Kicker ());
				convOnce = true;
			}
		}
		else if (GameManager.isEnemyKickRePos)
		{
			if (!isAnimating) {
				StartCoroutine (Move_ReKick ());
			}
		}
	}

	/// <summary>
	/// Keeps x and drops to y -5.8 over 2 s, then aims the kick at Teams.enemyKick plus a random
	/// offset of -2 to 2. For example, enemyKick 1 with roll 4 gives aimX 3, kickPos1 (3, -10) and
	/// kickPos2 (2.85, -15).
	/// </summary>
	IEnumerator Move_Kicker()
	{
		isAnimating = true;
		List<Vector3> points = new List<Vector3>{
			_thisTrans.position,
			new Vector2(_thisTrans.position.x, -5.8f)
		};

		GoSpline spline = new GoSpline(points);

		yield return StartCoroutine (Go.to (_thisTrans, 2f, new GoTweenConfig()
			.positionPath(spline)
			.setEaseType(GoEaseType.BounceOut))
			.waitForCompletion ());
		// The kick is only set during the enemy conversion and if none is already waiting, so a
		// late tween cannot start a second kick.
		if (!PlayInput.isKick && GameManager.isEnemyConversion)
		{
			float aimX = Teams.enemyKick + (Random.Range (0, 5) - 2);
			PlayInput.kickPos1 = new Vector2 (aimX, -10f);
			PlayInput.kickPos2 = new Vector2 (-0.15f + aimX, -15f);
			PlayInput.isKick = true;
		}
		isAnimating = false;
	}

	/// <summary>
	/// Linear 1 s move to this enemy's kickEnemyPos slot, after which the hitObEn child is shown.
	/// </summary>
	IEnumerator Move_ReTry()
	{
		isAnimating = true;
		List<Vector3> points = new List<Vector3>{
			_thisTrans.position,
			Ball.kickEnemyPos[enemyOrder]
		};

		GoSpline spline = new GoSpline(points);

		yield return StartCoroutine (Go.to (_thisTrans, 1f, new GoTweenConfig()
			.positionPath(spline)
			.setEaseType(GoEaseType.Linear))
			.waitForCompletion ());
		hitOrb.gameObject.SetActive (true);
		isAnimating = false;
	}

	IEnumerator Move_Start()
	{
		isAnimating = true;
		List<Vector3> points = new List<Vector3>{
			_thisTrans.position,
			Ball.startEnemyPos[enemyOrder]
		};

		GoSpline spline = new GoSpline(points);

		yield return StartCoroutine (Go.to (_thisTrans, 2f, new GoTweenConfig()
			.positionPath(spline)
			.setEaseType(GoEaseType.BounceOut))
			.waitForCompletion ());
		isAnimating = false;
	}

	/// <summary>
	/// Non-kickers line up one unit beyond Ball.kickReciever's y, at their start-slot x. The enemy
	/// matching Ball.kickRand moves to its kick slot only when PlayInput.isClearance is set, and
	/// otherwise stays put.
	/// </summary>
	IEnumerator Move_ReKick()
	{
		isAnimating = true;
		hitOrb.gameObject.SetActive (false);
		if (enemyOrder != Ball.kickRand) {
			kickStart = new Vector2 (Ball.startEnemyPos [enemyOrder].x, Ball.kickReciever.y + 1);
			List<Vector3> points = new List<Vector3> {
				_thisTrans.position,
				kickStart
			};

			GoSpline spline = new GoSpline (points);

			yield return StartCoroutine (Go.to (_thisTrans, 2f, new GoTweenConfig ()
				.positionPath (spline)
				.setEaseType (GoEaseType.BounceOut))
				.waitForCompletion ());
		} else if (enemyOrder == Ball.kickRand && PlayInput.isClearance) {
			kickStart = Ball.kickEnemyPos [Ball.kickRand];
			List<Vector3> points = new List<Vector3> {
				_thisTrans.position,
				kickStart
			};

			GoSpline spline = new GoSpline (points);

			yield return StartCoroutine (Go.to (_thisTrans, 2f, new GoTweenConfig ()
				.positionPath (spline)
				.setEaseType (GoEaseType.BounceOut))
				.waitForCompletion ());
		}
		isAnimating = false;
	}

	IEnumerator Move_Restart()
	{
		isAnimating = true;
		hitOrb.gameObject.SetActive (false);
		// Same line-up as Move_ReKick but three units beyond the receiver, with no kicker
		// exception.
		kickStart = new Vector2 (Ball.startEnemyPos [enemyOrder].x, Ball.kickReciever.y + 3f);
		List<Vector3> points = new List<Vector3> {
			_thisTrans.position,
			kickStart
		};

		GoSpline spline = new GoSpline (points);

		yield return StartCoroutine (Go.to (_thisTrans, 2f, new GoTweenConfig ()
			.positionPath (spline)
			.setEaseType (GoEaseType.BounceOut))
			.waitForCompletion ());
		isAnimating = false;
	}

	IEnumerator Move_Try()
	{
		isAnimating = true;
		List<Vector3> points = new List<Vector3>{
			_thisTrans.position,
			Ball.tryEnemyPos[enemyOrder],
		};

		GoSpline spline = new GoSpline(points);

		yield return StartCoroutine (Go.to (_thisTrans, 2f, new GoTweenConfig()
			.positionPath(spline)
			.setEaseType(GoEaseType.BounceOut))
			.waitForCompletion ());
		isAnimating = false;
	}

	/// <summary>
	/// Below y 9.5 the target is 2 units up-pitch of the closest player, reached over 1 s;
	/// otherwise it is 1 unit above the ball, reached over 0.65 s.
	/// </summary>
	IEnumerator Move_Tackle()
	{
		isAnimating = true;
		if (_thisTrans.position.y < 9.5f) {
			tacklePos = new Vector2 (Ball.closestPlayerX, Ball.closestPlayerY + 2f);
			List<Vector3> points = new List<Vector3> {
				_thisTrans.position,
				tacklePos
			};
			GoSpline spline = new GoSpline (points);
			yield return StartCoroutine (Go.to (_thisTrans, 1f, new GoTweenConfig ()
				.positionPath (spline)
				.setEaseType (GoEaseType.BounceOut))
				.waitForCompletion ());
		} else {
			tacklePos = new Vector2 (Ball.ballPos.x, Ball.ballPos.y + 1f);
			List<Vector3> points = new List<Vector3> {
				_thisTrans.position,
				tacklePos
			};
			GoSpline spline = new GoSpline (points);
			yield return StartCoroutine (Go.to (_thisTrans, .65f, new GoTweenConfig ()
				.positionPath (spline)
				.setEaseType (GoEaseType.BounceOut))
				.waitForCompletion ());
		}
		isAnimating = false;
	}

	/// <summary>
	/// Re-forms the line around the closest enemy. Each y is closestEnemyY plus the order distance,
	/// and each x steps from closestEnemyX by the order difference times a share of the gap to a
	/// side limit. With closest order 3 at x 0, enemy 4 gets x 4 (1 × 8 / 2) and enemy 1 gets x
	/// -4.25 (-2 × 8.5 / 4).
	/// </summary>
	IEnumerator Move_Hit()
	{
		isAnimating = true;
		backDist = Ball.closestEnemyY + Mathf.Abs (enemyOrder - Ball.closestEnemyOrder);
		if (Ball.closestEnemyOrder == 2)
		{
			if (enemyOrder >= 2) {
				sideDist = Ball.closestEnemyX + (enemyOrder - Ball.closestEnemyOrder) * Mathf.Abs (Ball.closestEnemyX - Ball.pitchWidth / 2f) / 3;
			} else if (enemyOrder < 2) {
				sideDist = Ball.closestEnemyX + (enemyOrder - Ball.closestEnemyOrder) * Mathf.Abs (Ball.closestEnemyX + Ball.pitchWidth / 2f) / 3;
			}
		}
		else if (Ball.closestEnemyOrder == 4)
		{
			sideDist = Ball.closestEnemyX + (enemyOrder - Ball.closestEnemyOrder) * Mathf.Abs (Ball.pitchWidth - (8 - Ball.closestEnemyX)) / 5;
		}
		else if (Ball.closestEnemyOrder == 0)
		{
			sideDist = Ball.closestEnemyX + (enemyOrder - Ball.closestEnemyOrder) * Mathf.Abs (Ball.pitchWidth - (8.5f + Ball.closestEnemyX)) / 5;
		}
		else if (Ball.closestEnemyOrder == 3)
		{
			if (enemyOrder <= 3) {
				sideDist = Ball.closestEnemyX + (enemyOrder - Ball.closestEnemyOrder) * Mathf.Abs (-8.5f - Ball.closestEnemyX) / 4;
			} else if (enemyOrder > 3) {
				sideDist = Ball.closestEnemyX + (enemyOrder - Ball.closestEnemyOrder) * Mathf.Abs (8 - Ball.closestEnemyX) / 2;
			}
		}
		else if (Ball.closestEnemyOrder == 1)
		{
			if (enemyOrder >= 1) {
				sideDist = Ball.closestEnemyX + (enemyOrder - Ball.closestEnemyOrder) * Mathf.Abs (8 - Ball.closestEnemyX) / 4;
			} else if (enemyOrder < 1) {
				sideDist = Ball.closestEnemyX + (enemyOrder - Ball.closestEnemyOrder) * Mathf.Abs (-8.5f - Ball.closestEnemyX) / 2;
			}

		}
		position = new Vector2 (sideDist, backDist);
		List<Vector3> points = new List<Vector3>{
			_thisTrans.position,
			position
		};
		GoSpline spline = new GoSpline(points);
		yield return StartCoroutine (Go.to (_thisTrans, .75f, new GoTweenConfig()
			.positionPath(spline)
			.setEaseType(GoEaseType.Linear))
			.waitForCompletion ());
		// If the tackle is still pending, the enemy named by Ball.passOrder takes the ball and a
		// pass target led from its new spot.
		if (enemyOrder == Ball.passOrder && GameManager.isTackle)
		{
			Ball.ballPlayer = gameObject;
			Ball.passPos = new Vector2 ((position.x + enemySpeedX * .6f),(position.y + enemySpeed * .3f));
			PlayInput.isPass = true;
		}
		isAnimating = false;
	}

	/// <summary>
	/// Sets a lateral push for 0.5 s and then zeroes it: 1 gives 7.5, 2 gives -7.5 and 3 gives
	/// 12.5.
	/// </summary>
	IEnumerator InStep(int stepDir)
	{
		if (stepDir == 1)
			enemyStep = 7.5f;
		else if (stepDir == 2)
			enemyStep = -7.5f;
		else if (stepDir == 3)
			enemyStep = 12.5f;
		yield return new WaitForSeconds(0.5f);
		enemyStep = 0f;
	}

	/// <summary>
	/// A one-second feint: a push of 10 one way for 0.5 s, a counter push of 7.5 for 0.25 s, then a
	/// random 7.5 either way or none for 0.25 s, ending at zero.
	/// </summary>
	IEnumerator SideStep()
	{
		int stepRand = Random.Range(0, 2);
		if (stepRand == 0)
			enemyStep = 10f;
		else if (stepRand == 1)
			enemyStep = -10f;
		yield return new WaitForSeconds(0.5f);
		if (stepRand == 0)
			enemyStep = -7.5f;
		else if (stepRand == 1)
			enemyStep = 7.5f;
		yield return new WaitForSeconds(0.25f);
		stepRand = Random.Range(0, 3);
		if (stepRand == 0)
			enemyStep = -7.5f;
		else if (stepRand == 1)
			enemyStep = 7.5f;
		else if (stepRand == 2)
			enemyStep = 0f;
		yield return new WaitForSeconds(0.25f);
		enemyStep = 0f;
	}

	IEnumerator Move_Game()
	{
		isAnimating = true;
		if (_thisTrans.position.y <= 8.5f) {
			// At or below y 8.5 the target is the start-slot x two units beyond the ball; higher
			// up it is y 10.5 with the same-order gamePlayer's x divided by 1.15, so x 4.6 gives
			// 4.
			kickStart = new Vector2 (Ball.startEnemyPos [enemyOrder].x, Ball.ballPos.y + 2);
		} else {
			kickStart = new Vector2 (Ball.gamePlayers [enemyOrder].transform.position.x / 1.15f, 10.5f);
		}
		List<Vector3> points = new List<Vector3> {
			_thisTrans.position,
			kickStart
		};

		GoSpline spline = new GoSpline (points);
		yield return StartCoroutine (Go.to (_thisTrans, 1f, new GoTweenConfig ()
			.positionPath (spline)
			.setEaseType (GoEaseType.BounceOut))
			.waitForCompletion ());
		isAnimating = false;
	}

	void OnTriggerEnter2D(Collider2D playCollider)
	{
		if (playCollider.tag == "postEnemy")
		{
			StartCoroutine(InStep(3));
		}
		if (playCollider.tag == "teamEnemy"){
			// Collisions with teammates are switched off pairwise on their first trigger contact.
			Physics2D.IgnoreCollision (_thisTrans.GetComponent<Collider2D> (), playCollider);
		}
		if (playCollider.tag == "teamPlayer" && GameManager.isDefending) {
			hasMoved = false;
		}
		// Only contact with the ball carrier, when no tackle is pending, starts a tackle.
		if (playCollider.tag == "teamPlayer" && GameManager.isBallInHand && playCollider.gameObject == Ball.ballPlayer && !GameManager.isTackle)
		{
			tackleTime = 0f;
			tacklePlayer = playCollider.GetComponent<Player> ();
			SpecialEffectsHelper.Instance.Clouds (_thisTrans.position);
			GameManager.tackleCount += 1;
			// The roll is 0 to tackleCount - 1. With limit 5 and teamTackle 1, the sixth contact
			// is the first that can succeed, with chance 1/6, and each later contact has (count -
			// 5)/count.
			tackleChance = Random.Range (0, GameManager.tackleCount);
			// Set before the roll. If the roll fails it stays set, which starts the Update timeout
			// and the Move_Hit and Move_Game regrouping.
			GameManager.isTackle = true;
			if (tackleChance >= tackleLimit * Teams.teamTackle)
			{
				Ball.ballPlayer = gameObject;
				if (!Menu.isTourn && !Menu.isLions) {					
					GameManager.isLastTackle = true;
				} else if (Menu.isTourn && !GameManager.isHalfTime) {
					GameManager.isLastTackle = true;
				} else if (Menu.isLions && !GameManager.isHalfTime) {
					GameManager.isLastTackle = true;
				} else if (Menu.isTourn && GameManager.isHalfTime && GameManager.score != GameManager.scoreEnemy) {
					GameManager.isLastTackle = true;
				} else if (Menu.isLions && GameManager.isHalfTime && GameManager.score != GameManager.scoreEnemy) {
					GameManager.isLastTackle = true;
				}
				tacklePlayer.playAnim.SetTrigger ("tackle");
				SoundEffectsHelper.Instance.MakeHitSound();
				GameManager.isTackle = false;
				GameManager.instance.GameState(3);
				GameManager.tackleCount = 0;
			}
		}
	}

	void OnTriggerExit2D(Collider2D playCollider)
	{
		// Any trigger exit restarts the timeout count, including exits from teammates or posts.
		tackleTime = 0;
	}
}
