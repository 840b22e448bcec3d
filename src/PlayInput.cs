/*
 * Each frame this turns touch input (in Update) and mouse and keyboard input (in CheckKeyInput)
 * into static flags and Ball and GameManager values that other scripts read. The GameManager phase
 * flags pick what input means. On a restart the selection circle is parked away and a wind offset
 * is rolled once. With the ball in hand, a tap picks a pass receiver, a held corner or A/D steers,
 * and two fingers or Space kick. During a conversion a press and release record the kick points,
 * and while defending the circle follows the defender and a press flags a hit.
 */
using UnityEngine;

public class PlayInput : MonoBehaviour {

	/// <summary>
	/// Set when the ball-in-hand kick fires; while defending it then triggers an automatic kick
	/// back, and in this class only Awake clears it.
	/// </summary>
	public static bool isClearance;
	public static bool isPass;
	public static bool isKick;
	/// <summary>
	/// Steering value of -5, 0 or 5, set by a held bottom corner or the A/D keys and cleared on
	/// release.
	/// </summary>
	public static float playerDir;

	/// <summary>
	/// World point where the conversion press was released; kickPos2 is this point shifted left by
	/// windDir.
	/// </summary>
	public static Vector2 kickPos;
	/// <summary>
	/// Rolled as (Random.Range(0, 7) - 3) * Teams.teamKick; the integer overload excludes 7, so a
	/// roll of 5 gives 2, which is then scaled by teamKick.
	/// </summary>
	public static float windDir;
	public static Vector2 kickPos1;
	public static Vector2 kickPos2;
	/// <summary>
	/// True once the circle is attached to the ball carrier; clearing it makes the next
	/// ball-in-hand frame reattach the circle to Ball.ballPlayer.
	/// </summary>
	private bool colourChangeOnce;
	/// <summary>
	/// When it has no parent it is parked at local position (-20, 0).
	/// </summary>
	public GameObject selectCircle;

	/// <summary>
	/// Guards the windDir roll so it happens once per restart; a released conversion kick clears it
	/// so the next restart rolls again.
	/// </summary>
	public static bool windDirOnce;
	public static bool touchLeft;
	public static bool touchRight;

	/// <summary>
	/// While true the circle is white and a press while defending sets isHit; while false the
	/// circle is blue.
	/// </summary>
	public static bool playerOkToTackle;
	public static bool isHit;
	/// <summary>
	/// Derived lead for the pass target, speed * 0.6 + 0.2, so an actSpeed of 1 gives 0.8 units
	/// ahead in y.
	/// </summary>
	float passAdjust;
	float passAdjust2;
	Vector3 touchDirection;
	/// <summary>
	/// A conversion release counts only after a press was seen in that phase.
	/// </summary>
	bool isFirstKick;

	Vector3 touchPosition1;

	/// <summary>
	/// The static fields outlive this object, so they are reset here; windDir and the kick
	/// positions keep their old values.
	/// </summary>
	void Awake ()
	{
		isFirstKick = false;
		isClearance = false;
		playerOkToTackle = true;
		colourChangeOnce = false;
		touchLeft = false;
		touchRight = false;
		windDirOnce = false;
		isPass = false;
		isKick = false;
		isHit = false;
		playerDir = 0.0f;
	}

	// Update is called once per frame
	void Update ()
	{
		if (GameManager.isRestart)
		{
			selectCircle.GetComponent<Renderer>().material.color = Color.white;
			selectCircle.transform.parent = null;
			selectCircle.transform.localPosition = new Vector2 (-20f, 0.0f);
			if (!windDirOnce)
			{
				// Only the first frame of the phase rolls the wind, because windDirOnce stays true
				// until a conversion kick is released.
				windDir = (Random.Range (0, 7) - 3) * Teams.teamKick;
				windDirOnce = true;
			}

		}
		else if (GameManager.isKickRePos && colourChangeOnce)
		{
			// Forces the circle to be reattached to the carrier once the ball is in hand again.
			colourChangeOnce = false;
		}
		else if (GameManager.isKickReStart)
		{
			selectCircle.transform.parent = null;
			selectCircle.GetComponent<Renderer>().material.color = Color.white;
			selectCircle.transform.localPosition = new Vector2 (-20f, 0.0f);
			selectCircle.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);

			if (!windDirOnce)
			{
				windDir = (Random.Range (0, 7) - 3) * Teams.teamKick;
				windDirOnce = true;
			}
			// Only the first touch is used, whatever the touch count.
			if (Input.touchCount > 0) {
				Touch touch = Input.GetTouch(0);

				//cast the ray to see if the player was touched
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) 
				{	//if we hit the player
					// Any collider hit counts; its parent supplies the kick target, offset by +0.2
					// in x and -0.2 in y, and its Enemy.enemyOrder becomes kickRand.
					if (GameManager.isReadyGUIEnemy && Ball.isballReady) {
						GameManager.isLastTackle = false;
						SoundEffectsHelper.Instance.MakeWhistleSound ();
						Ball.kickReciever = new Vector2 (hit.transform.parent.position.x + 0.2f, hit.transform.parent.position.y - 0.2f);
						Ball.kickRand = hit.transform.parent.GetComponent<Enemy> ().enemyOrder;
						Ball.ballPlayer = null;
						GameManager.isReadyGUIEnemy = false;
						GameManager.instance.GameState (7);
					}
				}
			}
		}

		// Runs on its own after the restart chain above, so both blocks can act in the same frame.
		if (GameManager.isBallInHand) 
		{
			if (!colourChangeOnce)
			{
				selectCircle.GetComponent<Renderer>().material.color = Color.white;
				selectCircle.transform.parent = Ball.ballPlayer.transform;
				selectCircle.transform.localPosition = new Vector2 (0f, 0.0f);
				selectCircle.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				colourChangeOnce = true;
			}

			if (Input.touchCount == 2)
			{
				if (GameManager.isBallInHand && !Ball.isPassCompleted && !GameManager.isTackle && !isPass
				    && Ball.ballPos.y <= 0.0f && !GameManager.isPractice)
				{
					// A kick is refused while a steering corner is held.
					if (!touchRight && !touchLeft)
					{
						// Random.Range(0, 5) yields an index from 0 to 4 into kickEnemyPos.
						Ball.kickRand = Random.Range (0, 5);
						Ball.kickReciever = new Vector2 (Ball.kickEnemyPos [Ball.kickRand].x + 0.2f, Ball.kickEnemyPos [Ball.kickRand].y - 0.2f);
						Ball.ballPlayer = null;
						GameManager.instance.GameState (7);
						SoundEffectsHelper.Instance.MakeKickSound ();
						isClearance = true;
						selectCircle.transform.parent = null;
						selectCircle.GetComponent<Renderer>().material.color = Color.white;
						selectCircle.transform.localPosition = new Vector2 (-20f, 0.0f);
					}
				}
			}
			else if (Input.touchCount == 1)
			{
				Touch tempTouch0 = Input.GetTouch (0);
				// Y is flipped so the origin is top-left. A touch at (1600, 100) on a 1920x1080
				// screen gives (1600, 980), which passes the x > 1440 and y > 810 tests and counts
				// as the bottom-right corner.
				Vector2 touchPos = new Vector2 (tempTouch0.position.x, Screen.height - tempTouch0.position.y);

					Ray ray = Camera.main.ScreenPointToRay(tempTouch0.position);
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit))
					{	//if we hit the player
						// The receiver must be another player, and the pass must not have
						// completed yet.
						if (hit.collider.gameObject.transform.parent.gameObject != Ball.ballPlayer && !Ball.isPassCompleted)
						{
							// The receiver must be within 8 units sideways and level with or
							// behind the ball in y.
							if (Mathf.Abs (hit.transform.position.x - Ball.ballPos.x) < 8.0f)
							{
								if (hit.transform.position.y <= Ball.ballPos.y)
								{
									GameManager.isTackle = false;
									Ball.ballPlayer = hit.collider.gameObject.transform.parent.gameObject;
									// The pass point leads the receiver by their speeds. An
									// actSpeedX of 0.5 gives 0.5 in x, placed on the receiver's
									// own position.
									passAdjust = hit.collider.gameObject.transform.parent.gameObject.GetComponent<Player>().actSpeed * 0.6f + 0.2f;
									passAdjust2 = hit.collider.gameObject.transform.parent.gameObject.GetComponent<Player>().actSpeedX * 0.6f + 0.2f;
									Ball.passPos = new Vector2 (hit.transform.position.x + passAdjust2, hit.transform.position.y + passAdjust);
									selectCircle.transform.parent = hit.collider.gameObject.transform.parent.transform;
									selectCircle.transform.localPosition = new Vector2 (0f, 0.0f);
									// While isPass is set, both kick paths are blocked.
									isPass = true;
								}
							}
						}
					}
					else
					{
						// A touch that hits no collider is read as steering, and only in the two
						// bottom corners.
						if (tempTouch0.phase == TouchPhase.Stationary || tempTouch0.phase == TouchPhase.Moved)
						{
							if (touchPos.x > 3 * Screen.width / 4 && touchPos.y > 3 * Screen.height / 4)
							{
								playerDir = 5.0f;
								touchRight = true;
							}
							else if (touchPos.x < Screen.width / 4 && touchPos.y > 3 * Screen.height / 4)
							{
								playerDir = -5.0f;
								touchLeft = true;
							}
						}
						if (tempTouch0.phase == TouchPhase.Ended)
						{
							playerDir = 0.0f;
							touchLeft = false;
							touchRight = false;
						}
					}
			}
		}
		else if (GameManager.isConversion && !GameManager.isKickedGUI)
		{
			if (GameManager.instance.newKickReady && Input.touchCount > 0) {
				Touch tempTouch0 = Input.GetTouch (0);
				if (tempTouch0.phase == TouchPhase.Began) {
						kickPos1 = Camera.main.ScreenToWorldPoint (tempTouch0.position);
						isFirstKick = true;
				}
				// The release counts only if a press started the kick and no earlier kick is still
				// pending; newKickReady is then consumed.
				if (tempTouch0.phase == TouchPhase.Ended && !isKick && isFirstKick) {
						windDirOnce = false;
					kickPos = Camera.main.ScreenToWorldPoint (tempTouch0.position);
						// The wind shifts only x. A release at x = 4 with windDir = 2 gives
						// kickPos2.x = 2.
						kickPos2 = new Vector2 (kickPos.x - windDir, kickPos.y);
						isFirstKick = false;
						isKick = true;
						GameManager.instance.newKickReady = false;
					}
			}
		}
		else if (GameManager.isDefending)
		{
			// Fires each frame until GameState(4) or the flags change; the receiver comes from
			// startPlayerPos with +0.2 in y.
			if (isClearance && !GameManager.isTackle && !isPass && !Ball.isPassCompleted)
			{
				Ball.kickRand = Random.Range (0, 5);
				Ball.kickReciever = new Vector2 (Ball.startPlayerPos [Ball.kickRand].x + 0.2f, Ball.startPlayerPos [Ball.kickRand].y + 0.2f);
				Ball.ballPlayer = null;
				GameManager.instance.GameState (4);
				SoundEffectsHelper.Instance.MakeKickSound ();
				selectCircle.transform.parent = null;
				selectCircle.GetComponent<Renderer>().material.color = Color.white;
				selectCircle.transform.localPosition = new Vector2 (-20f, 0.0f);
			}
			// The circle moves to a new defender whenever Ball.defPlayer changes; colourChangeOnce
			// is cleared so the carrier gets the circle back later.
			if (Ball.defPlayer != null && selectCircle.transform.parent != Ball.defPlayer.transform) {
				colourChangeOnce = false;
				selectCircle.transform.parent = Ball.defPlayer.transform;
				selectCircle.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				selectCircle.transform.localPosition = Vector2.zero;
			}

			if (playerOkToTackle)
				selectCircle.GetComponent<Renderer> ().material.color = Color.white;
			else
				selectCircle.GetComponent<Renderer> ().material.color = Color.blue;

			// A press anywhere on the screen starts the hit; no raycast is made.
			if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) {
				if (playerOkToTackle)
					isHit = true;
			}
		}

		// The keyboard and mouse path runs after the touch path each frame, and either one can set
		// the same statics.
		CheckKeyInput ();
	}

		/// <summary>
		/// Mirrors Update for mouse and keyboard: a left click selects or starts a kick, A/D steer,
		/// and Space kicks from the hand.
		/// </summary>
		void CheckKeyInput ()
		{

			if (GameManager.isRestart) {
				selectCircle.GetComponent<Renderer> ().material.color = Color.white;
				selectCircle.transform.parent = null;
				selectCircle.transform.localPosition = new Vector2 (-20f, 0.0f);
				if (!windDirOnce) {
					windDir = (Random.Range (0, 7) - 3) * Teams.teamKick;
					windDirOnce = true;
				}
			} else if (GameManager.isKickRePos && colourChangeOnce) {
				colourChangeOnce = false;
			} else if (GameManager.isKickReStart) {
				selectCircle.transform.parent = null;
				selectCircle.GetComponent<Renderer> ().material.color = Color.white;
				selectCircle.transform.localPosition = new Vector2 (-20f, 0.0f);
				selectCircle.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);

				if (!windDirOnce) {
					windDir = (Random.Range (0, 7) - 3) * Teams.teamKick;
					windDirOnce = true;
				}
				if (Input.GetMouseButtonDown (0)) {
					//cast the ray to see if the player was touched
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit)) {	//if we hit the player
						if (GameManager.isReadyGUIEnemy && Ball.isballReady) {
							GameManager.isLastTackle = false;
							SoundEffectsHelper.Instance.MakeWhistleSound ();
							Ball.kickReciever = new Vector2 (hit.transform.parent.position.x + 0.2f, hit.transform.parent.position.y - 0.2f);
							Ball.kickRand = hit.transform.parent.GetComponent<Enemy> ().enemyOrder;
							Ball.ballPlayer = null;
							GameManager.isReadyGUIEnemy = false;
							GameManager.instance.GameState (7);
						}
					}
				}
			}

			if (GameManager.isBallInHand) {
				// The else-if means A wins if both keys go down in the same frame.
				if (Input.GetKeyDown (KeyCode.A)) {
					playerDir = -5.0f;
					touchLeft = true;
				} else if (Input.GetKeyDown (KeyCode.D)) {
					playerDir = 5.0f;
					touchRight = true;
				}

				// Releasing either key stops steering, even if the other key is still held.
				if (Input.GetKeyUp (KeyCode.A) || Input.GetKeyUp (KeyCode.D)) {
					playerDir = 0.0f;
					touchLeft = false;
					touchRight = false;
				}

				if (Input.GetMouseButtonDown (0)) {
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit)) {	//if we hit the player
						if (hit.collider.gameObject.transform.parent.gameObject != Ball.ballPlayer && !Ball.isPassCompleted) {
							// The mouse path allows 9 units sideways, where touch allows 8.
							if (Mathf.Abs (hit.transform.position.x - Ball.ballPos.x) < 9.0f) {
								if (hit.transform.position.y <= Ball.ballPos.y) {
									GameManager.isTackle = false;
									Ball.ballPlayer = hit.collider.gameObject.transform.parent.gameObject;
									passAdjust = hit.collider.gameObject.transform.parent.gameObject.GetComponent<Player> ().actSpeed * 0.6f + 0.2f;
									passAdjust2 = hit.collider.gameObject.transform.parent.gameObject.GetComponent<Player> ().actSpeedX * 0.6f + 0.2f;
									Ball.passPos = new Vector2 (hit.transform.position.x + passAdjust2, hit.transform.position.y + passAdjust);
									selectCircle.transform.parent = hit.collider.gameObject.transform.parent.transform;
									selectCircle.transform.localPosition = new Vector2 (0f, 0.0f);
									isPass = true;
								}
							}
						}
					} 
				}

				if (Input.GetKeyDown (KeyCode.Space))
				{
					if (GameManager.isBallInHand && !Ball.isPassCompleted && !GameManager.isTackle && !isPass
					    && Ball.ballPos.y <= 0.0f && !GameManager.isPractice)
					{
						if (!touchRight && !touchLeft)
						{
							Ball.kickRand = Random.Range (0, 5);
							Ball.kickReciever = new Vector2 (Ball.kickEnemyPos [Ball.kickRand].x + 0.2f, Ball.kickEnemyPos [Ball.kickRand].y - 0.2f);
							Ball.ballPlayer = null;
							GameManager.instance.GameState (7);
							SoundEffectsHelper.Instance.MakeKickSound ();
							isClearance = true;
							selectCircle.transform.parent = null;
							selectCircle.GetComponent<Renderer> ().material.color = Color.white;
							selectCircle.transform.localPosition = new Vector2 (-20f, 0.0f);
						}
					}
				}
				// Attaches the circle after this frame's actions, where Update does it first.
				if (!colourChangeOnce) {
					selectCircle.GetComponent<Renderer> ().material.color = Color.white;
					selectCircle.transform.parent = Ball.ballPlayer.transform;
					selectCircle.transform.localPosition = new Vector2 (0f, 0.0f);
					selectCircle.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					colourChangeOnce = true;
				}
			} else if (GameManager.isConversion && !GameManager.isKickedGUI) {
				if (Input.GetMouseButtonDown (0)) {
					kickPos1 = Camera.main.ScreenToWorldPoint (Input.mousePosition);
					isFirstKick = true;
				}

				// Mirrors the touch release; ScreenToWorldPoint here gets Input.mousePosition
				// instead of a touch position.
				if (Input.GetMouseButtonUp (0) && !isKick && isFirstKick) {
					windDirOnce = false;
					kickPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
					kickPos2 = new Vector2 (kickPos.x - windDir, kickPos.y);
					isFirstKick = false;
					isKick = true;
					GameManager.instance.newKickReady = false;
				}
			} else if (GameManager.isDefending) {
				if (isClearance && !GameManager.isTackle && !isPass && !Ball.isPassCompleted) {
					Ball.kickRand = Random.Range (0, 5);
					Ball.kickReciever = new Vector2 (Ball.startPlayerPos [Ball.kickRand].x + 0.2f, Ball.startPlayerPos [Ball.kickRand].y + 0.2f);
					Ball.ballPlayer = null;
					GameManager.instance.GameState (4);
					SoundEffectsHelper.Instance.MakeKickSound ();
					selectCircle.transform.parent = null;
					selectCircle.GetComponent<Renderer> ().material.color = Color.white;
					selectCircle.transform.localPosition = new Vector2 (-20f, 0.0f);
				}
				if (Ball.defPlayer != null && selectCircle.transform.parent != Ball.defPlayer.transform) {
					colourChangeOnce = false;
					selectCircle.transform.parent = Ball.defPlayer.transform;
					selectCircle.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					selectCircle.transform.localPosition = Vector2.zero;
				}

				if (playerOkToTackle)
					selectCircle.GetComponent<Renderer> ().material.color = Color.white;
				else
					selectCircle.GetComponent<Renderer> ().material.color = Color.blue;

				// Any left click while defending starts the hit, wherever the pointer is.
				if (Input.GetMouseButtonDown (0)) {
					if (playerOkToTackle)
						isHit = true;
				}
			}
		}
	}
