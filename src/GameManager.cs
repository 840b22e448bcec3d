/*
 * Runs one match scene of tries, conversions and tackles. It owns the countdown clock, the camera,
 * the on-screen HUD and the full-time flow that advances each tournament mode. Static phase flags
 * set through GameState describe what is happening now; Update reads them to decide when the clock
 * runs and how the camera follows Ball.ballPos. OnGUI draws hints and the score, and shows the
 * kick-off button once the CamMove coroutine has settled the camera. At full time it applies the
 * result once, guarded by blowOnce, to the shared Menu and Teams state, picks the next opponent
 * and chooses which scene the full-time button loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Static handle set in Awake, so it points at whichever GameManager awoke most recently.
	/// </summary>
	public static GameManager instance;
	public AudioSource musicOb;
	/// <summary>
	/// While true, Update never decrements the timer, and OnGUI swaps the score bar for practice
	/// hints and a back-to-menu button.
	/// </summary>
	public static bool isPractice;
	/// <summary>
	/// Both scores are only read in this class, for the HUD and the full-time result, and are never
	/// reset here.
	/// </summary>
	public static int score;
	public static int scoreEnemy;
	/// <summary>
	/// Forced back to 0 every frame while a kick-off or kick restart phase is active.
	/// </summary>
	public static int tackleCount;
	/// <summary>
	/// For counters 0 to 7, GameState leaves exactly one of the eight phase flags below true, and
	/// other scripts read them to know the current phase.
	/// </summary>
	public static bool isRestart;
	public static bool isConversion;
	public static bool isBallInHand;
	public static bool isDefending;
	public static bool isKickRePos;
	public static bool isKickReStart;
	public static bool isEnemyConversion;
	public static bool isEnemyKickRePos;
	public bool newKickReady;
	public static bool isTackle;
	/// <summary>
	/// Set by CamMove when the camera arrives at height 5; it gates the "tap opponent to restart"
	/// prompt.
	/// </summary>
	public static bool isReadyGUIEnemy;
	public static bool isKickedGUI;
	/// <summary>
	/// Set by CamMove when the camera arrives at height 1, and cleared when the kick-off button is
	/// tapped, so the button shows only once per kick-off.
	/// </summary>
	bool isReadyGUI;
	public static bool isHalfTime;
	/// <summary>
	/// Combined with the clock in Update: the match ends only when time has run down and this is
	/// true.
	/// </summary>
	public static bool isLastTackle;
	/// <summary>
	/// Latch for the end of a half. Nothing in this class clears it after Awake, so once set it
	/// stays set for the rest of the scene.
	/// </summary>
	bool isOkToEnd;
	/// <summary>
	/// True in the second half (copied from isHalfTime in Start). It chooses between the full-time
	/// screen and the half-time button.
	/// </summary>
	bool isGameEnd;
	/// <summary>
	/// OnGUI can run several times per frame, so this keeps the whistle and all result bookkeeping
	/// at full time to a single pass.
	/// </summary>
	bool blowOnce;
	/// <summary>
	/// Stops Update from starting a new CamMove coroutine every frame during a restart phase. It is
	/// reset in Awake.
	/// </summary>
	public static bool guiOnce;

	public GameObject gameBall;
	public GUISkin ftSkin;
	public GUISkin customSkin;
	public GUISkin buttonSkin;

	string ftText;
	string ftText2;
	/// <summary>
	/// Seconds left in the half. It starts at 80, which is why niceTime starts as "1:20".
	/// </summary>
	float timer;
	Vector3 tempCamPos;
	/// <summary>
	/// Vertical camera offset from the ball: +1 when not defending and -1 when defending.
	/// </summary>
	float camDir;
	
	Rect ftButton;
	Rect centreButton;
	Rect topLeftButton;
	Rect topRightButton;
	Rect topRightButton1;
	Rect topRightButton2;
	Rect botLeftButton;
	Rect botRightButton;
	Rect topRightLabel;
	Rect pracButton;
	Rect passLabel;
	Rect stepLabel;
	Rect kickLabel;
	
	/// <summary>
	/// Message appended under the full-time score on the full-time button. It is rewritten by the
	/// tournament branches to announce the next round or the final outcome.
	/// </summary>
	string fullTime;
	float buttonWidth;
	float buttonHeight;
	/// <summary>
	/// Aspect corrections computed in Start. One of the two is always 1 and the other is the ratio
	/// to a 1.5 aspect.
	/// </summary>
	float GUIadjustX;
	float GUIadjustY;
	
	int minutes;
	int seconds;
	string niceTime;
	string scoreColorTeam;
	string scoreColorEnemy;
	string scoreColorEnemy2;
	string guiEnemyName;
	bool isAnimating;

	/// <summary>
	/// Temporary per-fixture counts for the simulated results of other teams. score61 to score64
	/// hold the resulting totals for up to four simulated sides.
	/// </summary>
	int score6;
	int score5;
	int score4;
	int score61;
	int score62;
	int score63;
	int score64;
	string scoreColor1;
	string scoreColor2;
	string scoreColor3;
	string scoreColor4;
	/// <summary>
	/// Font size for the smaller simulated-results block inside the full-time text.
	/// </summary>
	int scoreSize;

	float ScW;
	float ScH;

	Rect table1;
	Rect table2;
	Rect table3;
	Rect table4;
	Rect table5;
	Rect table6;
	Rect table7;

	/// <summary>
	/// Counts taps on the full-time button. In the league modes the first tap after the last match
	/// shows the standings table and the second tap loads the menu.
	/// </summary>
	int nat6Tap;
	
	Transform _thisTrans;
	/// <summary>
	/// Once a loading scene has been requested, this hides the full-time button so it cannot be
	/// tapped again.
	/// </summary>
	bool loadAdOnce;
	
	/// <summary>
	/// Indices of the teams that play a simulated fixture this round. They pair as [0] v [1] and
	/// [2] v [3].
	/// </summary>
	List<int> tourn6Team = new List<int>();
	/// <summary>
	/// Ranking keys for the league table, sorted high to low so that a key's index is that team's
	/// position.
	/// </summary>
	List<int> tourn6High = new List<int>();
	
	/// <summary>
	/// Resets all per-half state before Start runs. It then enters the kick-off phase (0) for the
	/// first half or the kick-restart phase (6) for the second.
	/// </summary>
	private void Awake () 
	{
		instance = this;
		nat6Tap = 0;
		isAnimating = false;
		blowOnce = false;
		isOkToEnd = false;
		isLastTackle = false;
		isGameEnd = false;
		isKickedGUI = false;
		isReadyGUI = false;
		isReadyGUIEnemy = false;
		guiOnce = false;
		// 80 seconds per half. niceTime is seeded to match so the HUD is correct before the clock
		// first moves.
		timer = 80f;
		niceTime = "1:20";
		
		// isHalfTime is static and set outside this method, so it carries over from the previous
		// scene to choose how this half begins.
		if (!isHalfTime)
			GameState(0);
		else if (isHalfTime)
			GameState(6);
	}
	
	private void Start () 
	{
		_thisTrans = transform;
		// The screen size is cached once, so every Rect below reflects the size at Start and is
		// not recomputed if the size changes later.
		ScW = Screen.width;
		ScH = Screen.height;

		if (Menu.isTourn)
		{
			fullTime = "";
		}
		else
		{
			fullTime = "\nWe'll be right back after\nthe short ad break!";
		}

		ftText2 = "";

		if (isHalfTime)
			isGameEnd = true;
		else
			isGameEnd = false;
		
		// GUI adjustment
		float aspect = ScW / ScH;
		// Measures the screen against a 1.5 aspect. For example, 1920x1080 gives aspect 1.778,
		// ratio 1.185, GUIadjustX 1.185 and GUIadjustY 1. 1024x768 gives ratio 0.889, so
		// GUIadjustY is 0.889 and GUIadjustX is 1.
		float idealAspect = 1.5f;
		float ratio = aspect / idealAspect;
		// The orthographic size shrinks as the screen widens. At aspect 1.778 it is 19.25 / 3.556,
		// about 5.41.
		Camera.main.orthographicSize = 19.25f / (2.0f * aspect);
		if (ratio < 1)
		{
			GUIadjustY = ratio;
			GUIadjustX = 1f;
		}
		else
		{
			GUIadjustX = ratio;
			GUIadjustY = 1f;
		}

		// Example at 1920 width with GUIadjustX 1.185: 0.03 * 1920 / 1.185 is about 48.6,
		// truncated to 48.
		scoreSize = (int)(0.03f * ScW / GUIadjustX);

		// At 1920x1080 the base button is 1920 / 1.185 / 2 = 810 wide and 1080 / 3 = 360 tall.
		// Most Rects below are fractions of these sizes.
		buttonWidth = (ScW / GUIadjustX) / 2.0f;
		buttonHeight = (ScH * GUIadjustY) / 3.0f;
		
		// Each Rect places a centre point at a multiple of a sixth (or half) of the screen, then
		// subtracts half its own size so it is centred on that point.
		centreButton = new Rect(1f * (ScW / 2) - (buttonWidth / 2), 1f * (ScH / 2) - (buttonHeight / 2), buttonWidth, buttonHeight);
		pracButton = new Rect(1.35f * (ScW / 6) - (buttonWidth / 3.5f), 0.85f * (ScH / 6) - (buttonHeight / 3.5f), buttonWidth / 1.75f, buttonHeight / 1.75f);
		// Three button heights tall and centred vertically. At 1080 height with a 360 button it
		// spans the full screen height, starting at y 0.
		ftButton = new Rect(1f * (ScW / 2) - (buttonWidth / 2), 1f * (ScH / 2) - ((3f * buttonHeight) / 2), buttonWidth, buttonHeight * 3f);
		topRightLabel = new Rect(1.35f * (ScW / 6) - (buttonWidth / 2.6f), 0.65f * (ScH / 6) - (buttonHeight / 4), buttonWidth / 1.3f, buttonHeight / 2f);
		topLeftButton = new Rect(1.35f * (ScW / 6) - (buttonWidth / 2), 0.5f * (ScH / 6) - (buttonHeight / 2), buttonWidth, buttonHeight);
		topRightButton = new Rect(1.35f * (ScW / 6) - (buttonWidth / 2), 0.85f * (ScH / 6) - (buttonHeight / 2), buttonWidth, buttonHeight);
		topRightButton1 = new Rect(0.8f * (ScW / 6) - (buttonWidth / 2), 0.85f * (ScH / 6) - (buttonHeight / 2), buttonWidth, buttonHeight);
		topRightButton2 = new Rect(1.9f * (ScW / 6) - (buttonWidth / 2), 0.85f * (ScH / 6) - (buttonHeight / 2), buttonWidth, buttonHeight);
		botLeftButton = new Rect(0.65f * (ScW / 6) - (buttonWidth / 7), 5.25f * (ScH / 6) - (buttonHeight / 3.5f), buttonWidth / 3.5f, buttonHeight / 1.75f);
		botRightButton = new Rect(5.35f * (ScW / 6) - (buttonWidth / 7), 5.25f * (ScH / 6) - (buttonHeight / 3.5f), buttonWidth / 3.5f, buttonHeight / 1.75f);
		passLabel = new Rect(3f * (ScW / 6) - (buttonWidth / 2), 5.75f * (ScH / 6) - (buttonHeight / 4), buttonWidth, buttonHeight / 2f);
		stepLabel = new Rect(3f * (ScW / 6) - (buttonWidth / 2), 5.4f * (ScH / 6) - (buttonHeight / 4), buttonWidth, buttonHeight / 2f);
		kickLabel = new Rect(4.25f * (ScW / 6) - (buttonWidth / 2), 0.5f * (ScH / 6) - (buttonHeight / 4), buttonWidth, buttonHeight / 2f);
		// Standings rows. The header row sits at 4/12 of the height, and data rows step down by
		// 1/14 of the height from 5.5/14 to 10.5/14.
		table1 = new Rect((1f * (ScW / 2) - (buttonWidth / 3f)), (4 * ScH / 12) - (buttonHeight / 4), buttonWidth / 1.5f, buttonHeight / 2f);
		table2 = new Rect((1f * (ScW / 2) - (buttonWidth / 3f)), (5.5f * ScH / 14) - (buttonHeight / 4), buttonWidth / 1.5f, buttonHeight / 2f);
		table3 = new Rect((1f * (ScW / 2) - (buttonWidth / 3f)), (6.5f * ScH / 14) - (buttonHeight / 4), buttonWidth / 1.5f, buttonHeight / 2f);
		table4 = new Rect((1f * (ScW / 2) - (buttonWidth / 3f)), (7.5f * ScH / 14) - (buttonHeight / 4), buttonWidth / 1.5f, buttonHeight / 2f);
		table5 = new Rect((1f * (ScW / 2) - (buttonWidth / 3f)), (8.5f * ScH / 14) - (buttonHeight / 4), buttonWidth / 1.5f, buttonHeight /2f);
		table6 = new Rect((1f * (ScW / 2) - (buttonWidth / 3f)), (9.5f * ScH / 14) - (buttonHeight / 4), buttonWidth / 1.5f, buttonHeight / 2f);
		table7 = new Rect((1f * (ScW / 2) - (buttonWidth / 3f)), (10.5f * ScH / 14) - (buttonHeight / 4), buttonWidth / 1.5f, buttonHeight / 2f);

		guiEnemyName = Teams.enemyName;

		// The team named ENG is shown in a fixed grey instead of its team colour. colorToHex
		// separately maps pure white to the same grey.
		if (Teams.teamName == "ENG")
		{
			scoreColorTeam = colorToHex(new Color32(204, 204, 204, 255));
		}
		else
		{
			scoreColorTeam = colorToHex(Teams.teamColour);
		}

		if (Teams.enemyName == "ENG")
		{
			scoreColorEnemy = colorToHex(new Color32(204, 204, 204, 255));
		}
		else
		{
			scoreColorEnemy = colorToHex(Teams.enemyColour);
		}

		// Music is switched off for the scene when the shared sound helper reports music as off.
		if (!SoundEffectsHelper.Instance.isMusicOn)
		{
			musicOb.enabled = false;
		}

	}
	
	private void Update () 
	{
		// count down timer
		if (isBallInHand || isDefending || isKickRePos || isEnemyKickRePos)
		{
			// The clock only runs during open play and kick repositioning, not during restarts or
			// conversions, and never in practice.
			if (timer > 0 && !isPractice)
				timer -= Time.deltaTime;
			
			// Example: timer 75.4 gives minutes 1 and seconds 15, shown as "1:15". At or below 1
			// the display reads 0:00, matching the end threshold.
			if (timer > 1)
			{
				minutes = Mathf.FloorToInt(timer / 60);
				seconds = Mathf.FloorToInt(timer - (minutes * 60));
				niceTime = string.Format ("{0:0}:{1:00}", minutes, seconds);
			}
			else
				niceTime = "0:00";
		}
		
		// if one second left and last attempt has ended
		if (timer <= 1 && isLastTackle)
			isOkToEnd = true; // end game
		

		// Runs every frame once the half has ended. Code 10 falls into GameState's final branch,
		// which clears the phase flags it lists, so the open-play clock checks above stop firing.
		if (isOkToEnd)
			GameState(10); 
	
		
		if (isRestart)
		{
			// isAnimating blocks a new move while one is running, and guiOnce stops the move from
			// restarting on later frames.
			if (!isAnimating && !guiOnce)
			{
				StartCoroutine(CamMove(new Vector3(0f, 1f, -20f)));
				guiOnce = true;
			}
			// Kick-offs move the camera to height 1, the target CamMove uses to enable the
			// kick-off button.
			tackleCount = 0;
		}

		else if (isKickReStart)
		{
			// Kick restarts move the camera to height 5, which makes CamMove enable the enemy
			// restart prompt instead.
			if (!isAnimating && !guiOnce)
			{
				StartCoroutine(CamMove(new Vector3(0f, 5f, -20f)));
				guiOnce = true;
			}
			tackleCount = 0;
		}
		else if (!isConversion)
		{
			// Open play eases only the camera's y toward the ball plus camDir, by 2% of the gap
			// per frame. From y 0 toward 10, the next frame is at 0.2. The easing rate therefore
			// depends on frame rate.
			if (!isDefending) camDir =  1f;
			else camDir = -1f;
			
			tempCamPos = _thisTrans.position;
			tempCamPos.y = Ball.ballPos.y + camDir;
			
			_thisTrans.position = Vector3.Lerp(_thisTrans.position, tempCamPos, 0.02f);
		}
		else if (isConversion)
		{
			// During a conversion the camera eases toward a fixed height of 10 instead of tracking
			// the ball.
			tempCamPos = _thisTrans.position;
			tempCamPos.y = 10f;
			_thisTrans.position = Vector3.Lerp(_thisTrans.position, tempCamPos, 0.02f);
		}
		
	}

	void OnGUI(){
		// OnGUI can run several times per frame. GUI.skin and its font sizes are global, so each
		// section sets the skin and sizes it needs right before drawing.
		GUI.skin = buttonSkin;


		GUI.skin.box.fontSize = (int)(0.04f * ScW / GUIadjustX);
		// if ball is in hand fire-up buttons for evasion
		if (isBallInHand)
		{
			if (GUI.Button(botLeftButton, ""))
			{
			}
			
		
			if (GUI.Button(botRightButton, ""))
			{
			}
		}

		// The hint chain is else-if ordered: practice first, then quick matches outside the
		// tournament and league modes, then the first match of each mode, then the round title for
		// later tournament matches while time remains.
		if (isPractice)
		{
			if (isBallInHand)
			{
				GUI.skin.label.fontSize = (int)(0.025f * ScW);
				GUI.Label(passLabel, "TAP ANOTHER PLAYER TO PASS");
				GUI.Label(stepLabel, "HOLD EITHER RED BUTTON TO MOVE SIDEWAYS");
			}
			else if (isConversion)
			{
				GUI.skin.label.fontSize = (int)(0.025f * ScW);
				GUI.Label(stepLabel, "SWIPE BETWEEN THE TWO UPRIGHT POSTS TO KICK");
				GUI.Label(passLabel, "WATCH CORNER FLAGS TO ADJUST FOR THE WIND DIRECTION & STRENGTH");
			}
		}
		else if (!Menu.isTourn && !Menu.is6Nat)
		{
			if (isDefending)
			{
				GUI.skin.label.fontSize = (int)(0.025f * ScW);
				GUI.Label(passLabel, "WHEN DOTTED CIRCLE IS RED, TAP SCREEN TO ATTEMPT TACKLE");
			}
			else if (isConversion)
			{
				GUI.skin.label.fontSize = (int)(0.025f * ScW);
				GUI.Label(passLabel, "SWIPE THROUGH POSTS TO KICK (NOTE CORNER FLAGS)");
			}
		}
		else if (Menu.is6Nat && Menu.matchNumber == 0)
		{
			if (isDefending)
			{
				GUI.skin.label.fontSize = (int)(0.025f * ScW);
				GUI.Label(passLabel, "WHEN DOTTED CIRCLE IS RED, TAP SCREEN TO ATTEMPT TACKLE");
			}
			else if (isConversion)
			{
				GUI.skin.label.fontSize = (int)(0.025f * ScW);
				GUI.Label(passLabel, "SWIPE THROUGH POSTS TO KICK (NOTE CORNER FLAGS)");
			}
		}

		else if (Menu.isRC && Menu.matchNumber == 0)
		{
			if (isDefending)
			{
				GUI.skin.label.fontSize = (int)(0.025f * ScW);
				GUI.Label(passLabel, "WHEN DOTTED CIRCLE IS RED, TAP SCREEN TO ATTEMPT TACKLE");
			}
			else if (isConversion)
			{
				GUI.skin.label.fontSize = (int)(0.025f * ScW);
				GUI.Label(passLabel, "SWIPE THROUGH POSTS TO KICK (NOTE CORNER FLAGS)");
			}
		}

		else if (Menu.isTourn && Menu.matchNumber == 0)
		{
			if (isDefending)
			{
				GUI.skin.label.fontSize = (int)(0.025f * ScW);
				GUI.Label(passLabel, "WHEN DOTTED CIRCLE IS RED, TAP SCREEN TO ATTEMPT TACKLE");
			}
			else if (isConversion)
			{
				GUI.skin.label.fontSize = (int)(0.025f * ScW);
				GUI.Label(passLabel, "SWIPE THROUGH POSTS TO KICK (NOTE CORNER FLAGS)");
			}
		}

		else if (Menu.isTourn && Menu.matchNumber == 4 && timer > 1f)
		{
			// matchNumber is incremented at the previous full time, so a value of 4 means the
			// quarterfinal is being played now.
			GUI.skin.label.fontSize = (int)(0.035f * ScW);
			GUI.Label(kickLabel, "QUARTERFINAL");
		}

		else if (Menu.isTourn && Menu.matchNumber == 5 && timer > 1f)
		{
			GUI.skin.label.fontSize = (int)(0.035f * ScW);
			GUI.Label(kickLabel, "SEMIFINAL");
		}

		else if (Menu.isTourn && Menu.matchNumber == 6 && timer > 1f)
		{
				GUI.skin.label.fontSize = (int)(0.035f * ScW);
				GUI.Label(kickLabel, "THE FINAL");
		}
		
		// score time and game state at top
		if (!isPractice)
		{
			// The score bar is hidden once the second half has ended, leaving room for the
			// full-time button.
			if (isGameEnd && isOkToEnd)
			{

			}
			else
			{
				// The backing box is drawn with buttonSkin before the switch to customSkin;
				// reversing the order would draw it in the other skin's style.
				GUI.Box(topRightLabel, "");
				GUI.skin = customSkin;
				GUI.skin.button.fontSize = (int)(0.04f * ScW / GUIadjustX);
				GUI.skin.box.fontSize = (int)(0.04f * ScW / GUIadjustX);
				GUI.skin.label.fontSize = (int)(0.04f * ScW);
				// Rich-text colour tags take hex from colorToHex plus "ff" for full alpha.
				GUI.Label(topLeftButton, "<color=#" + scoreColorTeam + "ff>" + Teams.teamName + " " + score.ToString() + "</color> - <color=#" + scoreColorEnemy + "ff>" + scoreEnemy.ToString() + " " + guiEnemyName + "</color>");
				GUI.Label(topRightButton, niceTime);
				GUI.skin.label.fontSize = (int)(0.03f * ScW);
				if (!isHalfTime)
					GUI.Label(topRightButton1, "(1st)");
				else if (isHalfTime)
					GUI.Label(topRightButton2, "(2nd)");
			}
		}
		else
		{
			GUI.skin = customSkin;
			GUI.skin.button.fontSize = (int)(0.0275f * ScW / GUIadjustX);
			// Practice only. It flags the menu and fades to the menu scene.
			if (GUI.Button (pracButton, "BACK TO MENU"))
			{
				Menu.isMenu = true;
				AutoFade.inst.LoadLevel("menu", 0.75f, 0.5f, Color.black);
			}
		}
			
		// Appears only after the kick-off camera move completes, because CamMove sets isReadyGUI.
		if (isRestart && isReadyGUI)
		{
			GUI.skin.button.fontSize = (int)(0.04f * ScW / GUIadjustX);
			if (GUI.Button(centreButton, "TAP HERE\nTO START"))
			{
				SoundEffectsHelper.Instance.MakeWhistleSound();
				Ball.ballPlayer = null;
				// Random.Range with int arguments excludes the maximum, so the receiver index is 0
				// to 4. Ball.startPlayerPos must hold at least five entries. The target is that
				// player's position offset by 0.2 on both axes.
				Ball.kickRand = Random.Range(0,5);
				
				Ball.kickReciever = new Vector2(Ball.startPlayerPos[Ball.kickRand].x + 0.2f, Ball.startPlayerPos[Ball.kickRand].y + 0.2f);
				
				isLastTackle = false;
				// Phase 4 sets isKickRePos, which restarts the clock in Update. isReadyGUI is then
				// cleared so the button disappears.
				GameState(4);
				isReadyGUI = false;
			}
		}

		// Shown only while time remains and the ball reports ready, after the camera reaches the
		// restart height.
		if (isKickReStart && isReadyGUIEnemy && Ball.isballReady && timer > 0f)
		{
			GUI.skin.label.fontSize = (int)(0.045f * ScW);
			GUI.Label(centreButton, "\n\n\n\nTAP OPPONENT TO RESTART");
		}

		// isKickedGUI is set elsewhere. Here it only overlays "TRY!" while either side's
		// conversion phase is active.
		if (isKickedGUI)
		{
			if (isConversion || isEnemyConversion)
			{
				GUI.skin.box.fontSize = (int)(0.04f * ScW / GUIadjustX);
				GUI.Box(centreButton, "TRY!");
			}
		}

		// Full time: second half only, after Update has latched isOkToEnd. The block inside
		// blowOnce mutates tournament state, so it must run exactly once per match.
		if (isGameEnd && timer <= 1f && isOkToEnd)
		{
			if (!blowOnce)
			{
				SoundEffectsHelper.Instance.MakeWhistleSound();
				
			    if (Menu.isTourn)
				{
					// matchNumber counts finished matches. It is incremented first, so every
					// branch below sees a count that includes this match.
					int enemyNumber = 0;

					Menu.matchNumber++;

					bool isLost;

					// A draw is counted as a loss in this mode because the win test is strictly
					// greater.
					if (score > scoreEnemy)
					{
						Menu.teamWins++;
						isLost = false;
					}
					else
					{
						Menu.teamLoses++;
						isLost = true;
					}

					// Group stage. The random range 0 to (4 - matchNumber) shrinks as opponents
					// are removed. After the first match, Random.Range(0, 3) picks one of the
					// entries left. tournPath must hold at least 4 - matchNumber entries here.
					if (Menu.matchNumber < 4)
					{
						int start = Random.Range (0, (4 - Menu.matchNumber));
						enemyNumber = Menu.tournPath[start];

						Menu.tournPath.RemoveAt(start);
						Menu.isMenu2 = true;

						// Sets the displayed record of the coming opponent. Listed indices show a
						// win for every match so far. Others show all losses after one match, and
						// one win with the rest losses after that; for example matchNumber 3 gives
						// 1 win and 2 losses.
						if (enemyNumber == 0 || enemyNumber == 1 || enemyNumber == 2 || enemyNumber == 5 || enemyNumber == 8 || enemyNumber == 10 || enemyNumber == 11 || enemyNumber == 15 || enemyNumber == 16)
							{Menu.enemyWins = Menu.matchNumber; Menu.enemyLoses = 0;}
						else
						{
							if (Menu.matchNumber < 2)
								{Menu.enemyWins = 0; Menu.enemyLoses = Menu.matchNumber;}
							else 
								{Menu.enemyWins = 1; Menu.enemyLoses = Menu.matchNumber - 1;}
						}

							fullTime = "\nComing up after the break\n";
					}
					else if (Menu.matchNumber == 4)
					{
						// After four group matches, 4 or 3 wins qualifies. The quarterfinal
						// opponent depends on which band of five the player's teamNumber falls in
						// and on the win count. In the 5 to 9 band with 4 wins,
						// Random.Range(0,2)+1 picks 1 or 2.
						if (Menu.teamWins == 4)
						{
							if (Teams.teamNumber >= 0 && Teams.teamNumber < 5)
							{
								enemyNumber = 8;
							}
							else if (Teams.teamNumber >= 5 && Teams.teamNumber < 10)
							{
								int rndPick = Random.Range(0,2) + 1;
								enemyNumber = rndPick;
							}
							else if (Teams.teamNumber >= 10 && Teams.teamNumber < 15)
							{
								enemyNumber = 15;
							}
							else if (Teams.teamNumber >= 15 && Teams.teamNumber < 20)
							{
								enemyNumber = 11;
							}
							Menu.enemyWins = 3;
							Menu.enemyLoses = 1;
							fullTime = "Coming up after the break\nQUARTERFINAL -\n";
							Menu.isMenu2 = true;
						}
						else if (Menu.teamWins == 3)
						{
							if (Teams.teamNumber >= 0 && Teams.teamNumber < 5)
							{
								enemyNumber = 5;
							}
							else if (Teams.teamNumber >= 5 && Teams.teamNumber < 10)
							{
								enemyNumber = 0;
							}
							else if (Teams.teamNumber >= 10 && Teams.teamNumber < 15)
							{
								enemyNumber = 16;
							}
							else if (Teams.teamNumber >= 15 && Teams.teamNumber < 20)
							{
								enemyNumber = 10;
							}
							Menu.enemyWins = 4;
							Menu.enemyLoses = 0;
							fullTime = "Coming up after the break\nQUARTERFINAL -\n";
							Menu.isMenu2 = true;
						}
						else
						{
							// Fewer than 3 wins ends the run. enemyNumber stays 0, so the enemy
							// fields below are still filled from entry 0.
							fullTime = "\nYou didn't make the\nquarterfinals";
							Menu.isMenu = true;
							Menu.isMenu2 = false;
						}
					}
					else if (Menu.matchNumber == 5 && !isLost)
					{
						// Reached only after winning the quarterfinal, so teamWins is 4 or 5. Both
						// the opponent and the opponent's shown record depend on that count. A
						// teamNumber outside 0 to 19 leaves enemyNumber at 0.
						if (Teams.teamNumber >= 0 && Teams.teamNumber < 5)
						{
								if (Menu.teamWins == 4)
								{
									enemyNumber = 10;
								}
								else if (Menu.teamWins == 5)
								{
									enemyNumber = 16;
								}
						}
						else if (Teams.teamNumber >= 5 && Teams.teamNumber < 10)
						{
							if (Menu.teamWins == 4)
							{
								enemyNumber = 16;
							}
							else if (Menu.teamWins == 5)
							{
								enemyNumber = 10;
							}
						}
						else if (Teams.teamNumber >= 10 && Teams.teamNumber < 15)
						{
							if (Menu.teamWins == 4)
							{
								enemyNumber = 0;
							}
							else if (Menu.teamWins == 5)
							{
								enemyNumber = 5;
							}
						}
						else if (Teams.teamNumber >= 15 && Teams.teamNumber < 20)
						{
							if (Menu.teamWins == 4)
							{
								enemyNumber = 5;
							}
							else if (Menu.teamWins == 5)
							{
								enemyNumber = 0;
							}
						}
						if (Menu.teamWins == 4)
						{
							Menu.enemyWins = 5;
							Menu.enemyLoses = 0;
						}
						else if (Menu.teamWins == 5)
						{
							Menu.enemyWins = 4;
							Menu.enemyLoses = 1;
						}


						fullTime = "Coming up after the break\nSEMIFINAL -\n";
						Menu.isMenu2 = true;
					}
					else if (Menu.matchNumber == 5 && isLost)
					{
						fullTime = "\nYou didn't make the\nsemifinals";
						Menu.isMenu = true;
						Menu.isMenu2 = false;
					}
					else if (Menu.matchNumber == 6 && !isLost)
					{
						// Random.Range(0,2) yields 0 or 1, used to choose between two final
						// opponents when the player has 6 wins.
						int rndPick = Random.Range(0,2); // 0 or 1

						if (Teams.teamNumber >= 0 && Teams.teamNumber < 5)
						{
							if (Menu.teamWins == 6)
							{
								if (rndPick == 0)
								{
									enemyNumber = 5;
								}
								else
								{
									enemyNumber = 10;
								}
							}
							else if (Menu.teamWins == 5)
							{
								enemyNumber = 16;
							}
						}
						else if (Teams.teamNumber >= 5 && Teams.teamNumber < 10)
						{
							if (Menu.teamWins == 5)
							{
								enemyNumber = 10;
							}
							else if (Menu.teamWins == 6)
							{
								if (rndPick == 0)
								{
									enemyNumber = 16;
								}
								else
								{
									enemyNumber = 0;
								}
							}
						}
						else if (Teams.teamNumber >= 10 && Teams.teamNumber < 15)
						{
							if (Menu.teamWins == 5)
							{
								enemyNumber = 5;
							}
							else if (Menu.teamWins == 6)
							{
								if (rndPick == 0)
								{
									enemyNumber = 16;
								}
								else
								{
									enemyNumber = 0;
								}
							}
						}
						else if (Teams.teamNumber >= 15 && Teams.teamNumber < 20)
						{
							if (Menu.teamWins == 6)
							{
								if (rndPick == 0)
								{
									enemyNumber = 5;
								}
								else
								{
									enemyNumber = 10;
								}
							}
							else if (Menu.teamWins == 5)
							{
								enemyNumber = 0;
							}
						}
						if (Menu.teamWins == 5)
						{
							Menu.enemyWins = 6;
							Menu.enemyLoses = 0;
						}
						else if (Menu.teamWins == 6)
						{
							Menu.enemyWins = 5;
							Menu.enemyLoses = 1;
						}

						fullTime = "Coming up after the break\nTHE FINAL -\n";
						Menu.isMenu2 = true;
					}
					else if (Menu.matchNumber == 6 && isLost)
					{
						fullTime = "\nYou didn't make the\nfinal.";
						Menu.isMenu = true;
						Menu.isMenu2 = false;
					}
					else if (Menu.matchNumber == 7 && !isLost)
					{
						// matchNumber 7 means the final has just been played. The result decides
						// between champions and runner-up, and either way the run returns to the
						// menu.
						SoundEffectsHelper.Instance.MakeWinSound();
						fullTime = "\nCHAMPIONS!";
						Menu.isMenu = true;
						Menu.isMenu2 = false;
					}
					else if (Menu.matchNumber == 7 && isLost)
					{
						fullTime = "\nRUNNER UP.";
						Menu.isMenu = true;
						Menu.isMenu2 = false;
					}
					else
					{
						// Catch-all for counts not matched above, such as a later loss already
						// handled. It only routes back to the menu.
						Menu.isMenu = true;
						Menu.isMenu2 = false;
					}

					// Runs for every branch, including those that end the run, so the tourn tables
					// must have an entry at enemyNumber even when it stayed 0.
					Teams.enemyName = Teams.tournName[enemyNumber];
					Teams.enemyColour = Teams.tournColour[enemyNumber];
					Teams.enemyTackle = Teams.tournTackle[enemyNumber];
					Teams.enemyStrengthStat = Teams.tournStrengthStat[enemyNumber];
					Teams.enemySpeed = Teams.tournSpeed[enemyNumber];
					Teams.enemySpeedStat = Teams.tournSpeedStat[enemyNumber];
					Teams.enemyKick = Teams.tournKick[enemyNumber];
					Teams.enemyKickerStat = Teams.tournKickerStat[enemyNumber];
					
					if (Teams.enemyName == "ENG")
					{
						scoreColorEnemy2 = colorToHex(new Color32(204, 204, 204, 255));
					}
					else
					{
						scoreColorEnemy2 = colorToHex(Teams.enemyColour);
					}

					// The "VS" line previews the next match only when one follows: during the
					// group stage, after qualifying for the quarterfinal with at least 3 wins, or
					// after winning a quarterfinal or semifinal.
					if (Menu.matchNumber < 4)
						ftText2 = "<color=#" + scoreColorTeam + "ff>" + Teams.teamName + 
							"</color>  VS  <color=#" + scoreColorEnemy2 + "ff>" + Teams.enemyName + "</color>";
					else if (Menu.matchNumber > 4 && Menu.matchNumber < 7 && !isLost)
						ftText2 = "<color=#" + scoreColorTeam + "ff>" + Teams.teamName + 
							"</color>  VS  <color=#" + scoreColorEnemy2 + "ff>" + Teams.enemyName + "</color>";
					else if (Menu.matchNumber == 4 && Menu.teamWins >=3)
						ftText2 = "<color=#" + scoreColorTeam + "ff>" + Teams.teamName + 
							"</color>  VS  <color=#" + scoreColorEnemy2 + "ff>" + Teams.enemyName + "</color>";

					else
						ftText2 = "";
				}
				else if (Menu.is6Nat)
				{
					// League mode. The played match is recorded for both sides in the shared
					// tables: a win and a loss with the margin added and subtracted, or a draw for
					// both.
					int enemyNumber = 0;
					
					Menu.matchNumber++;

					int tempDiff = Mathf.Abs(score - scoreEnemy);
					
					
						// This uses Teams.enemyNumber before it is reassigned further down, so the
						// finished opponent is the one credited.
						if (score > scoreEnemy)
						{
							Teams.tourn6Wins[Teams.teamNumber]++;
							Teams.tourn6Diff[Teams.teamNumber] += tempDiff;
							Teams.tourn6Losses[Teams.enemyNumber]++;
							Teams.tourn6Diff[Teams.enemyNumber] -= tempDiff;
						}
						else if (score < scoreEnemy)
						{
							Teams.tourn6Losses[Teams.teamNumber]++;
							Teams.tourn6Diff[Teams.teamNumber] -= tempDiff;
							Teams.tourn6Wins[Teams.enemyNumber]++;
							Teams.tourn6Diff[Teams.enemyNumber] += tempDiff;
						}
						else
						{
							Teams.tourn6Draws[Teams.teamNumber]++;
							Teams.tourn6Draws[Teams.enemyNumber]++;
						}
			

					// Walks five tourn6Path slots from tourn6Ind, wrapping from index 4 back to 0,
					// and keeps every team except the finished opponent. From index 2 it reads 2,
					// 3, 4, 0, 1. The fixture code below needs at least four teams to remain.
					tourn6Team.Clear();
	
					for (int i = 0; i < 5; i++)
					{
						if (Menu.tourn6Path[Menu.tourn6Ind] != Teams.enemyNumber)
								tourn6Team.Add(Menu.tourn6Path[Menu.tourn6Ind]);
						if (Menu.tourn6Ind < (4))
							Menu.tourn6Ind++; // current pick for next game
						else
							Menu.tourn6Ind = 0;
					}

					// The starting slot rotates 0 to 4 each round, so the simulated pairings
					// change between rounds.
					if (Menu.tourn6Beg < 4) // purpose is to even out matches
						Menu.tourn6Beg++;
					else
						Menu.tourn6Beg = 0;

					Menu.tourn6Ind = Menu.tourn6Beg;


					// The next opponent is taken from tournPath at tourn6Start, reset to 0 when
					// that is past the 5 - matchNumber entries left, and removed so it is not
					// drawn again. After five matches the current opponent is simply kept.
					if (Menu.matchNumber < 5)
					{
						if (Menu.tourn6Start >= (5 - Menu.matchNumber))
							Menu.tourn6Start = 0;
						
						enemyNumber = Menu.tournPath[Menu.tourn6Start];
						Menu.tournPath.RemoveAt(Menu.tourn6Start);
					}
					else
					{
						enemyNumber = Teams.enemyNumber;
					}

					
					// Each simulated side's total is 7 per score6, 3 per score5 and 5 per score4.
					// Entries 17 and 1 get narrower and wider ranges than the rest. With the
					// default ranges, 2, 1, 1 gives 14 + 3 + 5 = 22, and the maximum is 14 + 9 +
					// 10 = 33.
					if (tourn6Team[0] == 17)
					{
						score6 = Random.Range(0,2);
						score5 = Random.Range(0,3);
						score4 = Random.Range(0,2);
					}
					else if (tourn6Team[0] == 1)
					{
						score6 = Random.Range(0,4);
						score5 = Random.Range(0,4);
						score4 = Random.Range(0,4);
					}
					else
					{score6 = Random.Range(0,3);
						score5 = Random.Range(0,4);
						score4 = Random.Range(0,3);
					}
					score61 = (7 * score6) + (3 * score5) + (5 * score4);
					
					
					if (tourn6Team[1] == 17)
					{
						score6 = Random.Range(0, 2);
						score5 = Random.Range(0, 3);
						score4 = Random.Range(0, 2);
					}
					else if (tourn6Team[1] == 1)
					{
						score6 = Random.Range(0, 4);
						score5 = Random.Range(0, 4);
						score4 = Random.Range(0, 4);
					}
					else
					{
						score6 = Random.Range(0, 3);
						score5 = Random.Range(0, 4);
						score4 = Random.Range(0, 3);
					}
					
					score62 = (7 * score6) + (3 * score5) + (5 * score4);
					
					
					if (tourn6Team[2] == 17)
					{
						score6 = Random.Range(0, 2);
						score5 = Random.Range(0, 3);
						score4 = Random.Range(0, 2);
					}
					else if (tourn6Team[2] == 1)
					{
						score6 = Random.Range(0, 4);
						score5 = Random.Range(0, 4);
						score4 = Random.Range(0, 4);
					}
					else
					{score6 = Random.Range(0, 3);
						score5 = Random.Range(0, 4);
						score4 = Random.Range(0, 3);
					}
					
					score63 = (7 * score6) + (3 * score5) + (5 * score4);
					
					
					if (tourn6Team[3] == 17)
					{
						score6 = Random.Range(0, 2);
						score5 = Random.Range(0, 3);
						score4 = Random.Range(0, 2);
					}
					else if (tourn6Team[3] == 1)
					{
						score6 = Random.Range(0, 4);
						score5 = Random.Range(0, 4);
						score4 = Random.Range(0, 4);
					}
					else
					{score6 = Random.Range(0, 3);
						score5 = Random.Range(0, 4);
						score4 = Random.Range(0, 3);
					}
					
					score64 = (7 * score6) + (3 * score5) + (5 * score4);
					
					// Teams.enemyNumber is updated only after all result bookkeeping above has
					// used the old value.
					Teams.enemyName = Teams.tournName[enemyNumber];
					Teams.enemyNumber = enemyNumber;
					Teams.enemyColour = Teams.tournColour[enemyNumber];
					Teams.enemyTackle = Teams.tournTackle[enemyNumber];
					Teams.enemyStrengthStat = Teams.tournStrengthStat[enemyNumber];
					Teams.enemySpeed = Teams.tournSpeed[enemyNumber];
					Teams.enemySpeedStat = Teams.tournSpeedStat[enemyNumber];
					Teams.enemyKick = Teams.tournKick[enemyNumber];
					Teams.enemyKickerStat = Teams.tournKickerStat[enemyNumber];
										
					if (Teams.enemyName == "ENG")
					{
						scoreColorEnemy2 = colorToHex(new Color32(204, 204, 204, 255));
					}
					else
					{
						scoreColorEnemy2 = colorToHex(Teams.enemyColour);
					}
					
					// Colours for the two simulated fixtures. The else-if chain below replaces at
					// most one of the four, the first whose colour equals entry 1's, with the
					// grey.
					scoreColor1 = colorToHex(Teams.tournColour[tourn6Team[0]]);
					scoreColor2 = colorToHex(Teams.tournColour[tourn6Team[1]]);
					scoreColor3 = colorToHex(Teams.tournColour[tourn6Team[2]]);
					scoreColor4 = colorToHex(Teams.tournColour[tourn6Team[3]]);
					
					if (scoreColor1 == colorToHex(Teams.tournColour[1]))
					{
						scoreColor1 = colorToHex(new Color32(204, 204, 204, 255));
					}
					else if (scoreColor2 == colorToHex(Teams.tournColour[1]))
					{
						scoreColor2 = colorToHex(new Color32(204, 204, 204, 255));
					}
					else if (scoreColor3 == colorToHex(Teams.tournColour[1]))
					{
						scoreColor3 = colorToHex(new Color32(204, 204, 204, 255));
					}
					else if (scoreColor4 == colorToHex(Teams.tournColour[1]))
					{
						scoreColor4 = colorToHex(new Color32(204, 204, 204, 255));
					}

					// Simulated results are recorded exactly like the played match: winner gains
					// the margin, loser loses it, and a tie adds a draw to both.
					int temp1Diff = Mathf.Abs(score61 - score62);
					int temp2Diff = Mathf.Abs(score63 - score64);

					if (score61 > score62)
					{
						Teams.tourn6Wins[tourn6Team[0]]++;
						Teams.tourn6Diff[tourn6Team[0]] += temp1Diff;
						Teams.tourn6Losses[tourn6Team[1]]++;
						Teams.tourn6Diff[tourn6Team[1]] -= temp1Diff;
					}
					else if (score62 > score61)
					{
						Teams.tourn6Wins[tourn6Team[1]]++;
						Teams.tourn6Diff[tourn6Team[1]] += temp1Diff;
						Teams.tourn6Losses[tourn6Team[0]]++;
						Teams.tourn6Diff[tourn6Team[0]] -= temp1Diff;
					}
					else
					{
						Teams.tourn6Draws[tourn6Team[0]]++;
						Teams.tourn6Draws[tourn6Team[1]]++;
					}

					if (score63 > score64)
						{						
							Teams.tourn6Wins[tourn6Team[2]]++;
							Teams.tourn6Losses[tourn6Team[3]]++;
							Teams.tourn6Diff[tourn6Team[2]] += temp2Diff;
							Teams.tourn6Diff[tourn6Team[3]] -= temp2Diff;
						}
						else if (score64 > score63)
						{						
							Teams.tourn6Losses[tourn6Team[2]]++;
							Teams.tourn6Wins[tourn6Team[3]]++;
							Teams.tourn6Diff[tourn6Team[3]] += temp2Diff;
							Teams.tourn6Diff[tourn6Team[2]] -= temp2Diff;						
						}
						else
						{						
							Teams.tourn6Draws[tourn6Team[2]]++;
							Teams.tourn6Draws[tourn6Team[3]]++;						
						}


					if (Menu.matchNumber < 5)
						ftText2 = "<color=#" + scoreColorTeam + "ff>" + Teams.teamName + 
							"</color>  VS  <color=#" + scoreColorEnemy2 + "ff>" + Teams.enemyName + "</color>";
					else
						ftText2 = "";

					tourn6High.Clear();

					// Ranking key: 3000 per win, 600 per draw, 7 per point of difference, plus a
					// fixed offset from 6 down to 1. For example, 3 wins, 1 draw and +20 gives
					// 9000 + 600 + 140 + 6 = 9746.
					int temp61 = Teams.tourn6Wins[1]*3000 + Teams.tourn6Draws[1]*600 + Teams.tourn6Diff[1]*7 + 6;
					int temp62 = Teams.tourn6Wins[16]*3000 + Teams.tourn6Draws[16]*600 + Teams.tourn6Diff[16]*7 + 5;
					int temp63 = Teams.tourn6Wins[8]*3000 + Teams.tourn6Draws[8]*600 + Teams.tourn6Diff[8]*7 + 4;
					int temp64 = Teams.tourn6Wins[2]*3000 + Teams.tourn6Draws[2]*600 + Teams.tourn6Diff[2]*7 + 3;
					int temp65 = Teams.tourn6Wins[15]*3000 + Teams.tourn6Draws[15]*600 + Teams.tourn6Diff[15]*7 + 2;
					int temp66 = Teams.tourn6Wins[17]*3000 + Teams.tourn6Draws[17]*600 + Teams.tourn6Diff[17]*7 + 1;

					tourn6High.Add(temp61);
					tourn6High.Add(temp62);
					tourn6High.Add(temp63);
					tourn6High.Add(temp64);
					tourn6High.Add(temp65);
					tourn6High.Add(temp66);
					// Sorting and then reversing leaves the highest key at index 0, so IndexOf on
					// a team's key gives its table position.
					tourn6High.Sort();
					tourn6High.Reverse();

					// Each RemoveAt followed by Insert at the same index replaces the entry at
					// that team's position. Menu.tourn6All therefore ends up listing team indices
					// in table order and must hold six entries.
					Menu.tourn6All.RemoveAt(tourn6High.IndexOf(temp61));
					Menu.tourn6All.Insert(tourn6High.IndexOf(temp61), 1);
					Menu.tourn6All.RemoveAt(tourn6High.IndexOf(temp62));
					Menu.tourn6All.Insert(tourn6High.IndexOf(temp62), 16);
					Menu.tourn6All.RemoveAt(tourn6High.IndexOf(temp63));
					Menu.tourn6All.Insert(tourn6High.IndexOf(temp63), 8);
					Menu.tourn6All.RemoveAt(tourn6High.IndexOf(temp64));
					Menu.tourn6All.Insert(tourn6High.IndexOf(temp64), 2);
					Menu.tourn6All.RemoveAt(tourn6High.IndexOf(temp65));
					Menu.tourn6All.Insert(tourn6High.IndexOf(temp65), 15);
					Menu.tourn6All.RemoveAt(tourn6High.IndexOf(temp66));
					Menu.tourn6All.Insert(tourn6High.IndexOf(temp66), 17);


					// While matches remain, the next-game flow is flagged. After the fifth match,
					// the team at the top of the table is champion, and winning all five adds the
					// grand slam message.
					if (Menu.matchNumber < 5)
					{
						fullTime = "\nNext game after the break\n";
						Menu.isMenu2 = false;
						Menu.isMenu3 = true;
					}
					else
					{
						if (Menu.tourn6All[0] == Teams.teamNumber)
						{
							SoundEffectsHelper.Instance.MakeWinSound();

							if (Teams.tourn6Wins[Teams.teamNumber] == 5)
								fullTime = "\nGRAND SLAM\nCHAMPIONS!";
							else
								fullTime = "\nCHAMPIONS BY\nPOINTS DIFFERENCE.";
						}
						else
						{
							fullTime = "\nBETTER LUCK\nNEXT TIME.";
						}

						// Resetting the tap count makes the first full-time tap show the table
						// rather than leave the scene.
						nat6Tap = 0;
						Menu.isMenu = true;
						Menu.isMenu2 = false;
					}
				}


				else if (Menu.isRC)
				{
					// Same bookkeeping as the league mode above, over a four-team table with fixed
					// indices 10, 0, 5 and 11.
					int enemyNumber = 0;
					
					Menu.matchNumber++;
					
					int tempDiff = Mathf.Abs(score - scoreEnemy);
					
					
					if (score > scoreEnemy)
					{
						Teams.tourn6Wins[Teams.teamNumber]++;
						Teams.tourn6Diff[Teams.teamNumber] += tempDiff;
						Teams.tourn6Losses[Teams.enemyNumber]++;
						Teams.tourn6Diff[Teams.enemyNumber] -= tempDiff;
					}
					else if (score < scoreEnemy)
					{
						Teams.tourn6Losses[Teams.teamNumber]++;
						Teams.tourn6Diff[Teams.teamNumber] -= tempDiff;
						Teams.tourn6Wins[Teams.enemyNumber]++;
						Teams.tourn6Diff[Teams.enemyNumber] += tempDiff;
					}
					else
					{
						Teams.tourn6Draws[Teams.teamNumber]++;
						Teams.tourn6Draws[Teams.enemyNumber]++;
					}
					
					
					tourn6Team.Clear();

					tourn6Team.Add(10);
					tourn6Team.Add(0);
					tourn6Team.Add(5);
					tourn6Team.Add(11);

					// Removing the player and the opponent normally leaves two teams for the one
					// simulated fixture. List.Remove deletes only the first match and does nothing
					// if the value is absent.
					tourn6Team.Remove(Teams.teamNumber);
					tourn6Team.Remove(Teams.enemyNumber);

					// The next opponent is read straight from tournPath by match count, without
					// removal. After three matches the current opponent is kept.
					if (Menu.matchNumber < 3)
					{
						enemyNumber = Menu.tournPath[Menu.matchNumber];
					}
					else
					{
						enemyNumber = Teams.enemyNumber;
					}
					
					
					// Both simulated totals are drawn from the same branch, chosen by whether the
					// first team is 11 or the second is 10.
					if (tourn6Team[0] == 11)
					{
						score6 = Random.Range(0,2);
						score5 = Random.Range(0,6);
						score4 = Random.Range(0,3);
					}
					else if (tourn6Team[1] == 10)
					{
						score6 = Random.Range(0,5);
						score5 = Random.Range(0,5);
						score4 = Random.Range(0,5);
					}
					else
					{score6 = Random.Range(0,4);
						score5 = Random.Range(0,4);
						score4 = Random.Range(0,4);
					}
					score61 = (7 * score6) + (3 * score5) + (5 * score4);
					
					
					if (tourn6Team[0] == 11)
					{
						score6 = Random.Range(0,2);
						score5 = Random.Range(0,6);
						score4 = Random.Range(0,3);
					}
					else if (tourn6Team[1] == 10)
					{
						score6 = Random.Range(0,5);
						score5 = Random.Range(0,5);
						score4 = Random.Range(0,5);
					}
					else
					{score6 = Random.Range(0,4);
						score5 = Random.Range(0,4);
						score4 = Random.Range(0,4);
					}
					
					score62 = (7 * score6) + (3 * score5) + (5 * score4);
					
					// The opponent for the next match is loaded here, after the results above have
					// used the previous Teams.enemyNumber.
					Teams.enemyName = Teams.tournName[enemyNumber];
					Teams.enemyNumber = enemyNumber;
					Teams.enemyColour = Teams.tournColour[enemyNumber];
					Teams.enemyTackle = Teams.tournTackle[enemyNumber];
					Teams.enemyStrengthStat = Teams.tournStrengthStat[enemyNumber];
					Teams.enemySpeed = Teams.tournSpeed[enemyNumber];
					Teams.enemySpeedStat = Teams.tournSpeedStat[enemyNumber];
					Teams.enemyKick = Teams.tournKick[enemyNumber];
					Teams.enemyKickerStat = Teams.tournKickerStat[enemyNumber];

					
					scoreColor1 = colorToHex(Teams.tournColour[tourn6Team[0]]);
					scoreColor2 = colorToHex(Teams.tournColour[tourn6Team[1]]);
					
					scoreColorEnemy2 = colorToHex(Teams.enemyColour);

					
					int temp1Diff = Mathf.Abs(score61 - score62);
					
					if (score61 > score62)
					{
						Teams.tourn6Wins[tourn6Team[0]]++;
						Teams.tourn6Diff[tourn6Team[0]] += temp1Diff;
						Teams.tourn6Losses[tourn6Team[1]]++;
						Teams.tourn6Diff[tourn6Team[1]] -= temp1Diff;
					}
					else if (score62 > score61)
					{
						Teams.tourn6Wins[tourn6Team[1]]++;
						Teams.tourn6Diff[tourn6Team[1]] += temp1Diff;
						Teams.tourn6Losses[tourn6Team[0]]++;
						Teams.tourn6Diff[tourn6Team[0]] -= temp1Diff;
					}
					else
					{
						Teams.tourn6Draws[tourn6Team[0]]++;
						Teams.tourn6Draws[tourn6Team[1]]++;
					}
					
					
					if (Menu.matchNumber < 3)
						ftText2 = "<color=#" + scoreColorTeam + "ff>" + Teams.teamName + 
							"</color>  VS  <color=#" + scoreColorEnemy2 + "ff>" + Teams.enemyName + "</color>";
					else
						ftText2 = "";
					
					tourn6High.Clear();
					
					// Same ranking key as the league mode, with offsets 6 to 3 for the four teams.
					// tourn6All must hold at least four entries.
					int temp61 = Teams.tourn6Wins[10]*3000 + Teams.tourn6Draws[10]*600 + Teams.tourn6Diff[10]*7 + 6;
					int temp62 = Teams.tourn6Wins[0]*3000 + Teams.tourn6Draws[0]*600 + Teams.tourn6Diff[0]*7 + 5;
					int temp63 = Teams.tourn6Wins[5]*3000 + Teams.tourn6Draws[5]*600 + Teams.tourn6Diff[5]*7 + 4;
					int temp64 = Teams.tourn6Wins[11]*3000 + Teams.tourn6Draws[11]*600 + Teams.tourn6Diff[11]*7 + 3;
					tourn6High.Add(temp61);
					tourn6High.Add(temp62);
					tourn6High.Add(temp63);
					tourn6High.Add(temp64);
					tourn6High.Sort();
					tourn6High.Reverse();
					
					Menu.tourn6All.RemoveAt(tourn6High.IndexOf(temp61));
					Menu.tourn6All.Insert(tourn6High.IndexOf(temp61), 10);
					Menu.tourn6All.RemoveAt(tourn6High.IndexOf(temp62));
					Menu.tourn6All.Insert(tourn6High.IndexOf(temp62), 0);
					Menu.tourn6All.RemoveAt(tourn6High.IndexOf(temp63));
					Menu.tourn6All.Insert(tourn6High.IndexOf(temp63), 5);
					Menu.tourn6All.RemoveAt(tourn6High.IndexOf(temp64));
					Menu.tourn6All.Insert(tourn6High.IndexOf(temp64), 11);
					
					
					// Three matches complete the table. The top team is champion, and a grand slam
					// needs all three wins.
					if (Menu.matchNumber < 3)
					{
						fullTime = "\nNext game after the break\n";
						Menu.isMenu2 = false;
						Menu.isMenu3 = true;
					}
					else
					{
						if (Menu.tourn6All[0] == Teams.teamNumber)
						{
							SoundEffectsHelper.Instance.MakeWinSound();
							
							if (Teams.tourn6Wins[Teams.teamNumber] == 3)
								fullTime = "\nGRAND SLAM\nCHAMPIONS!";
							else
								fullTime = "\nCHAMPIONS BY\nPOINTS DIFFERENCE.";
						}
						else
						{
							fullTime = "\nBETTER LUCK\nNEXT TIME.";
						}
						
						nat6Tap = 0;
						Menu.isMenu = true;
						Menu.isMenu2 = false;
					}
				}


				else if (Menu.isLions)
				{
					// Best-of-three series, where a draw counts as a loss. Once three matches are
					// played, one side must have at least two results, so exactly one message is
					// set.
					if (score > scoreEnemy)
						Teams.lionsWins++;
					else
						Teams.lionsLosses++;

					if ((Teams.lionsLosses + Teams.lionsWins) >= 3)
					{
						if (Teams.lionsLosses >= 2)
						{
							fullTime = "\n<color=#" + scoreColorEnemy +  "ff>You lost the tour\n" + guiEnemyName + " "  
								+ Teams.lionsLosses.ToString() + "</color> - <color=#" + scoreColorTeam + "ff>" 
								+ Teams.lionsWins.ToString() + " " + Teams.teamName + "</color>";
						}
						else if (Teams.lionsWins >= 2)
						{		
							SoundEffectsHelper.Instance.MakeWinSound();
							fullTime = "\n<color=#" + scoreColorTeam +  "ff>You won the tour!\n" + Teams.teamName + " " 
								+ Teams.lionsWins.ToString() + "</color> - <color=#" + scoreColorEnemy + "ff>" 
								+ Teams.lionsLosses.ToString() + " " + guiEnemyName + "</color>";
						}
						// Clearing isLions here ends the series before the full-time button is
						// tapped.
						Menu.isLions = false;
						Menu.isMenu = true;
						Menu.isMenu2 = false;
					}	
				}			
				
				else
				{
					// Single matches outside every mode simply return to the menu.
					Menu.isMenu = true;
					Menu.isMenu2 = false;
				}

				
				// Set last, so everything above runs once while the full-time screen keeps
				// redrawing below.
				blowOnce = true;
			}
			// The full-time text is rebuilt on every OnGUI call from the values fixed above.
			GUI.skin = ftSkin;
			GUI.skin.button.fontSize = (int)(0.04f * ScW / GUIadjustX);

			// Modes without a league table show only this match's score.
			if (!Menu.is6Nat && !Menu.isRC)
			{
				ftText = "\nFULL TIME\n" + "<color=#" + scoreColorTeam + "ff>" + Teams.teamName + 
					" " + score.ToString() + "</color> - <color=#" + scoreColorEnemy + "ff>" + 
					scoreEnemy.ToString() + " " + guiEnemyName + "</color>\n";
			}
			else if (Menu.isMenu && nat6Tap > 0)
			{
				// After the last league match, any tap blanks the text so the standings table
				// drawn below is readable.
				ftText = "";
			}
			else if (Menu.is6Nat)
			{
				// League full time also lists the two simulated fixtures, in the smaller scoreSize
				// font.
				ftText = "\n\nFULL TIME\n" + "<color=#" + scoreColorTeam + "ff>" + Teams.teamName + 
						" " + score.ToString() + "</color> - <color=#" + scoreColorEnemy + "ff>" + 
						scoreEnemy.ToString() + " " + guiEnemyName + "</color>\n" + 
						"<size=" + scoreSize + "><color=#" + scoreColor1 + "ff>" + 
						Teams.tournName[tourn6Team[0]] + " " + score61.ToString() + 
						"</color> - <color=#" + scoreColor2 + "ff>" + score62.ToString() + " " + 
						Teams.tournName[tourn6Team[1]] + "</color>\n<color=#" + scoreColor3 + "ff>" + 
						Teams.tournName[tourn6Team[2]] + " " + score63.ToString() + "</color> - " + 
						"<color=#" + scoreColor4 + "ff>" + score64.ToString() + " " + Teams.tournName[tourn6Team[3]] + 
						"</color></size>";
			}
			else if (Menu.isRC)
			{
				ftText = "\n\nFULL TIME\n" + "<color=#" + scoreColorTeam + "ff>" + Teams.teamName + 
					" " + score.ToString() + "</color> - <color=#" + scoreColorEnemy + "ff>" + 
					scoreEnemy.ToString() + " " + guiEnemyName + "</color>\n" + 
					"<size=" + scoreSize + "><color=#" + scoreColor1 + "ff>" + 
					Teams.tournName[tourn6Team[0]] + " " + score61.ToString() + 
					"</color> - <color=#" + scoreColor2 + "ff>" + score62.ToString() + " " + 
					Teams.tournName[tourn6Team[1]] + "</color></size>";
			}
			else if (Menu.isLions)
			{				
				ftText = "\n\nFULL TIME\n" + "<color=#" + scoreColorTeam + "ff>" + Teams.teamName + 
						" " + score.ToString() + "</color> - <color=#" + scoreColorEnemy + "ff>" + 
						scoreEnemy.ToString() + " " + guiEnemyName + "</color>";
			}

			if (!loadAdOnce)
			{
				// The button carries all full-time text. nat6Tap counts each tap before the mode
				// branches decide what to load.
				if (GUI.Button(ftButton, ftText + fullTime + ftText2))
				{
					nat6Tap++;

					// A plain single match always goes to the loading scene and hides the button.
					if (!Menu.isTourn && !Menu.is6Nat && !Menu.isRC && !Menu.isLions)
					{
						loadAdOnce = true;
						AutoFade.inst.LoadLevel("loading", 0.75f, 0.5f, Color.black);
					}
					else if (Menu.isTourn)
					{
						// A finished tournament run goes straight to the menu. Otherwise the
						// loading scene comes before the next match.
						if (Menu.isMenu)
						{
							AutoFade.inst.JustLoadLevel("menu");
						}
						else
						{
							loadAdOnce = true;
							AutoFade.inst.LoadLevel("loading", 0.75f, 0.5f, Color.black);
						}
					}
					else if (Menu.is6Nat || Menu.isRC)
					{
						if (Menu.isMenu)
						{
							// First tap clears the texts so the table shows. A later tap loads the
							// menu.
							if (nat6Tap == 1)
							{
								ftText = "";
								fullTime = "";
								ftText2 = "";
							}
							else if (nat6Tap > 1)
							{
								AutoFade.inst.JustLoadLevel("menu");
							}
						}
						else
						{
							AutoFade.inst.LoadLevel("loading", 0.75f, 0.5f, Color.black);
							loadAdOnce = true;
						}

					}
					else if (Menu.isLions)
					{
						// A completed series returns to the menu; otherwise the next series match
						// loads.
						if ((Teams.lionsLosses + Teams.lionsWins) >= 3)
						{
							Menu.isLions = false;
							AutoFade.inst.JustLoadLevel("menu");
						}
						else
						{
							loadAdOnce = true;
							AutoFade.inst.LoadLevel("loading", 0.75f, 0.5f, Color.black);	
						}
					}
				}

				// Rows are drawn in tourn6All order, the ranking computed above, showing wins,
				// draws, losses and points difference for six teams.
				if (Menu.is6Nat && Menu.isMenu && nat6Tap == 1)
				{
					GUI.skin.label.fontSize = (int)(0.0325f * ScW / GUIadjustX);
					GUI.skin.label.alignment = TextAnchor.MiddleLeft;
					GUI.Label (table1, "\tW D L  PD");
					GUI.Label (table2, "<color=#" + colorToHex(Teams.tournColour[Menu.tourn6All[0]]) + "ff>" + Teams.tournName[Menu.tourn6All[0]] + "\t " + Teams.tourn6Wins[Menu.tourn6All[0]] + "  " + Teams.tourn6Draws[Menu.tourn6All[0]] + "  " + Teams.tourn6Losses[Menu.tourn6All[0]] + "  " + Teams.tourn6Diff[Menu.tourn6All[0]] + "</color>");
					GUI.Label (table3, "<color=#" + colorToHex(Teams.tournColour[Menu.tourn6All[1]]) + "ff>" + Teams.tournName[Menu.tourn6All[1]] + "\t " + Teams.tourn6Wins[Menu.tourn6All[1]] + "  " + Teams.tourn6Draws[Menu.tourn6All[1]] + "  " + Teams.tourn6Losses[Menu.tourn6All[1]] + "  " + Teams.tourn6Diff[Menu.tourn6All[1]] + "</color>");
					GUI.Label (table4, "<color=#" + colorToHex(Teams.tournColour[Menu.tourn6All[2]]) + "ff>" + Teams.tournName[Menu.tourn6All[2]] + "\t " + Teams.tourn6Wins[Menu.tourn6All[2]] + "  " + Teams.tourn6Draws[Menu.tourn6All[2]] + "  " + Teams.tourn6Losses[Menu.tourn6All[2]] + "  " + Teams.tourn6Diff[Menu.tourn6All[2]] + "</color>");
					GUI.Label (table5, "<color=#" + colorToHex(Teams.tournColour[Menu.tourn6All[3]]) + "ff>" + Teams.tournName[Menu.tourn6All[3]] + "\t " + Teams.tourn6Wins[Menu.tourn6All[3]] + "  " + Teams.tourn6Draws[Menu.tourn6All[3]] + "  " + Teams.tourn6Losses[Menu.tourn6All[3]] + "  " + Teams.tourn6Diff[Menu.tourn6All[3]] + "</color>");
					GUI.Label (table6, "<color=#" + colorToHex(Teams.tournColour[Menu.tourn6All[4]]) + "ff>" + Teams.tournName[Menu.tourn6All[4]] + "\t " + Teams.tourn6Wins[Menu.tourn6All[4]] + "  " + Teams.tourn6Draws[Menu.tourn6All[4]] + "  " + Teams.tourn6Losses[Menu.tourn6All[4]] + "  " + Teams.tourn6Diff[Menu.tourn6All[4]] + "</color>");
					GUI.Label (table7, "<color=#" + colorToHex(Teams.tournColour[Menu.tourn6All[5]]) + "ff>" + Teams.tournName[Menu.tourn6All[5]] + "\t " + Teams.tourn6Wins[Menu.tourn6All[5]] + "  " + Teams.tourn6Draws[Menu.tourn6All[5]] + "  " + Teams.tourn6Losses[Menu.tourn6All[5]] + "  " + Teams.tourn6Diff[Menu.tourn6All[5]] + "</color>");
				}
				else if (Menu.isRC && Menu.isMenu && nat6Tap == 1)
				{
					// Same table for the four-team mode, using the first four rows.
					GUI.skin.label.fontSize = (int)(0.0325f * ScW / GUIadjustX);
					GUI.skin.label.alignment = TextAnchor.MiddleLeft;
					GUI.Label (table1, "\tW D L  PD");
					GUI.Label (table2, "<color=#" + colorToHex(Teams.tournColour[Menu.tourn6All[0]]) + "ff>" + Teams.tournName[Menu.tourn6All[0]] + "\t " + Teams.tourn6Wins[Menu.tourn6All[0]] + "  " + Teams.tourn6Draws[Menu.tourn6All[0]] + "  " + Teams.tourn6Losses[Menu.tourn6All[0]] + "  " + Teams.tourn6Diff[Menu.tourn6All[0]] + "</color>");
					GUI.Label (table3, "<color=#" + colorToHex(Teams.tournColour[Menu.tourn6All[1]]) + "ff>" + Teams.tournName[Menu.tourn6All[1]] + "\t " + Teams.tourn6Wins[Menu.tourn6All[1]] + "  " + Teams.tourn6Draws[Menu.tourn6All[1]] + "  " + Teams.tourn6Losses[Menu.tourn6All[1]] + "  " + Teams.tourn6Diff[Menu.tourn6All[1]] + "</color>");
					GUI.Label (table4, "<color=#" + colorToHex(Teams.tournColour[Menu.tourn6All[2]]) + "ff>" + Teams.tournName[Menu.tourn6All[2]] + "\t " + Teams.tourn6Wins[Menu.tourn6All[2]] + "  " + Teams.tourn6Draws[Menu.tourn6All[2]] + "  " + Teams.tourn6Losses[Menu.tourn6All[2]] + "  " + Teams.tourn6Diff[Menu.tourn6All[2]] + "</color>");
					GUI.Label (table5, "<color=#" + colorToHex(Teams.tournColour[Menu.tourn6All[3]]) + "ff>" + Teams.tournName[Menu.tourn6All[3]] + "\t " + Teams.tourn6Wins[Menu.tourn6All[3]] + "  " + Teams.tourn6Draws[Menu.tourn6All[3]] + "  " + Teams.tourn6Losses[Menu.tourn6All[3]] + "  " + Teams.tourn6Diff[Menu.tourn6All[3]] + "</color>");
				}
			}
		}

		
		// Half time: first half only. The whistle sounds once, and the button loads the loading
		// scene for the second half.
		if (!isGameEnd && !isHalfTime && timer <= 1f && isOkToEnd)
		{
			if (!blowOnce)
			{
				SoundEffectsHelper.Instance.MakeWhistleSound();
				blowOnce = true;
			}
			
			if (GUI.Button(centreButton, "PLAY 2ND HALF\nAfter the break"))
			{
				AutoFade.inst.LoadLevel("loading", 0.75f, 0.5f, Color.black);
			}
		}

	}

	/// <summary>
	/// Moves the camera in a straight line to newCamPos over 2 seconds and waits for the tween to
	/// finish. isAnimating blocks Update from starting another move meanwhile.
	/// </summary>
	IEnumerator CamMove(Vector3 newCamPos)
	{
		isAnimating = true;

		var points = new List<Vector3>( );

		points.Add( _thisTrans.position );
		points.Add( newCamPos );

		var spline = new GoSpline( points, false );

		yield return StartCoroutine(Go.to( _thisTrans, 2f, new GoTweenConfig().positionPath(spline, false).setEaseType(GoEaseType.Linear)).waitForCompletion( ));

		
		// The exact float comparison holds because callers pass the literal heights 1 and 5. Any
		// other target enables neither prompt.
		if (newCamPos.y == 1f)
		{
			isReadyGUI = true;
		}
		else if (newCamPos.y == 5f)
		{
			isReadyGUIEnemy = true;
		}
		isAnimating = false;

	}

	
	/// <summary>
	/// Returns uppercase RRGGBB without alpha; callers append "ff". Pure white is first swapped to
	/// grey 204, so Color32(255,0,0) gives "FF0000" and (255,255,255) gives "CCCCCC".
	/// </summary>
	string colorToHex(Color32 color)
	{
		if (color.r == 255 && color.g == 255 && color.b == 255)
		{
			color = new Color32(204, 204, 204, 255);
		}
		string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
		return hex;
	}
	
	// 0 kickOff, 1 conversion, 2 ballInHand, 3 defending, 4 repositionRestart
	public void GameState(int counter)
	{
		
		// Beyond the codes listed above: 5 is enemy conversion, 6 kick restart and 7 enemy kick
		// reposition. Awake uses 0 or 6, OnGUI uses 4 after kick-off, and Update uses 10 at the
		// end of a half.
		if (counter ==0) // kick off
		{
			isRestart = true;
			isConversion = false;
			isBallInHand = false;
			isDefending = false;
			isKickRePos = false;
			isKickReStart = false;
			isEnemyConversion = false;
			isEnemyKickRePos = false;
		}
		else if (counter ==1) // conversion
		{
			isRestart = false;
			isConversion = true;
			isBallInHand = false;
			isDefending = false;
			isKickRePos = false;
			isKickReStart = false;
			isEnemyConversion = false;
			isEnemyKickRePos = false;
		}
		else if (counter ==2) // ballInHand
		{
			isRestart = false;
			isConversion = false;
			isBallInHand = true;
			isDefending = false;
			isKickRePos = false;
			isKickReStart = false;
			isEnemyConversion = false;
			isEnemyKickRePos = false;
		}
		else if (counter ==3) // defending
		{
			isRestart = false;
			isConversion = false;
			isBallInHand = false;
			isDefending = true;
			isKickRePos = false;
			isKickReStart = false;
			isEnemyConversion = false;
			isEnemyKickRePos = false;
		}
		else if (counter ==4) // repositionRestart
		{
			isRestart = false;
			isConversion = false;
			isBallInHand = false;
			isDefending = false;
			isKickRePos = true;
			isKickReStart = false;
			isEnemyConversion = false;
			isEnemyKickRePos = false;
		}
		else if (counter ==5) // enemyConversion
		{
			isRestart = false;
			isConversion = false;
			isBallInHand = false;
			isDefending = false;
			isKickRePos = false;
			isKickReStart = false;
			isEnemyConversion = true;
			isEnemyKickRePos = false;
		}
		else if (counter == 6)
		{
			// Kick restart: Update moves the camera to height 5 and zeroes tackleCount, and the
			// clock stays stopped.
			isRestart = false;
			isConversion = false;
			isBallInHand = false;
			isDefending = false;
			isKickRePos = false;
			isKickReStart = true;
			isEnemyConversion = false;
			isEnemyKickRePos = false;
		}
		else if (counter == 7)
		{

			// Enemy kick reposition, one of the phases in which Update keeps the clock running.
			isRestart = false;
			isConversion = false;
			isBallInHand = false;
			isDefending = false;
			isKickRePos = false;
			isKickReStart = false;
			isEnemyConversion = false;
			isEnemyKickRePos = true;
		}
		else
		{
			// Any other code, such as the 10 sent from Update, clears the flags listed here.
			isRestart = false;
			isConversion = false;
			isBallInHand = false;
			isDefending = false;
			isKickRePos = false;
			isKickReStart = false;
			isEnemyConversion = false;
		}
	}
}
