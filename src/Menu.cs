/*
 * Runs the match-setup menu. Button handlers slide panels from guiScreens on and off screen with
 * Go tweens, set static mode flags that outlive a scene reload, and copy the chosen team and
 * opponent rows from the Teams.tourn* tables into the Teams.team* and Teams.enemy* fields. Start
 * reads those static flags to choose which panel is shown when the scene loads. MenuBack is the
 * hub after any pick: it writes the team data, builds the opponent order in tournPath (plus
 * tourn6Path and tourn6All for the table modes), resets the tallies, and then TeamColours redraws
 * every shirt label. The slide and zoom coroutines share isAnimating, and most handlers skip
 * starting new slides while it is set, but they still change state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Attached to the menu scene. Its public methods are button callbacks that take panel or team
/// indices as arguments.
/// </summary>
public class Menu : MonoBehaviour {
	public AudioSource musicOb;
	public GameObject soundX;
	public GameObject musicX;
	/// <summary>
	/// These static flags persist across scene loads, so the scene returned to after a match or
	/// tutorial can reopen the right panel. Start tests isMenu, then isMenu2, then isMenu3 as an
	/// else-if chain, and tests isLions separately.
	/// </summary>
	public static bool isTutMenu;
	public static bool isMenu;
	public static bool isMenu2;
	public static bool isTourn;
	public static bool isLions;
	public Text lionsWinText;
	public Text lionsLossText;

	/// <summary>
	/// These are off-screen local positions 800 units left and right of centre. A panel at
	/// Vector3.zero is the one on view.
	/// </summary>
	Vector3 guiLeft = new Vector3(-800, 0, 0);
	Vector3 guiRight = new Vector3(800, 0, 0);

	bool isTeam;
	bool isEnemy;
	string scoreColorTeam;
	string scoreColorEnemy;
	/// <summary>
	/// Each SlideScreen or MenuZoom sets this true at its start and false when its own tween ends.
	/// When several slides are started together, the first to finish clears it while the others may
	/// still be moving.
	/// </summary>
	bool isAnimating;
	/// <summary>
	/// MenuBack resets these counters to 0 whenever a tournament team is picked. TeamColours shows
	/// the win and loss counts only in World Cup mode.
	/// </summary>
	public static int matchNumber;
	public static int teamWins;
	public static int teamLoses;
	public static int enemyWins;
	public static int enemyLoses;
	int firstTeam;
	int secondTeam;
	int thirdTeam;
	int fourthTeam;

	/// <summary>
	/// Holds the opponents still to be played. World Cup mode fills it with the four other group
	/// members minus the first one drawn. Six Nations mode fills it with the five other listed
	/// sides minus the first one drawn. RC mode fills it with the three other sides shuffled, and
	/// the first opponent stays in the list.
	/// </summary>
	public static List<int> tournPath = new List<int>();
	/// <summary>
	/// In Six Nations mode this is the five opponents in fixed list order, the player's own side
	/// removed. tourn6All is the full list of sides whose rows the league table prints, in that
	/// order.
	/// </summary>
	public static List<int> tourn6Path = new List<int>();
	public static List<int> tourn6Place = new List<int>();
	public static List<int> tourn6All = new List<int>();




	public GameObject tac1;
	public GameObject tac2;
	public GameObject tac3;
	public GameObject tac4;
	public GameObject tac5;
	/// <summary>
	/// This is the tip page index, 0 to 4. tacSwitch maps it to tac1 through tac5, and the label
	/// shows it as tacCount+1 "of 5".
	/// </summary>
	int tacCount;
	/// <summary>
	/// CycleHelp sets this once the player advances from any tip page past the first. Nothing in
	/// this class clears it.
	/// </summary>
	public static bool isGUIPlayerReady;

	int teamNum;
	int enemyNum;

	/// <summary>
	/// These are the Six Nations and RC mode flags. MenuBack uses them to pick the fixture builder,
	/// and TeamColours uses them to pick the tally line.
	/// </summary>
	public static bool is6Nat;
	public static bool isRC;

	/// <summary>
	/// These one-shot pick markers, and is6Team/is6Enemy below, tell MenuBack whether to re-apply
	/// the team or the enemy. MenuBack clears all of them when it ends.
	/// </summary>
	bool isRCTeam;
	bool isRCEnemy;

	bool is6Team;
	bool is6Enemy;
	/// <summary>
	/// tourn6Start is the tournPath index of the first Six Nations opponent drawn. tourn6Ind is one
	/// index before it, wrapping from 0 to 4, and tourn6Beg keeps a copy of that starting value.
	/// </summary>
	public static int tourn6Start;
	public static int tourn6Ind;
	public static int tourn6Beg;
	public static bool isMenu3;


	/// <summary>
	/// Panel indices are fixed by the handlers. 1 is hidden unless no return flag is set and 2
	/// holds the mode buttons. 3 comes from TournClick, and 4, 5 and 6 are the team lists for Six
	/// Nations, RC and the rest. 7 is the quick-match screen, 8 the tips, 9 the match preview and
	/// 10 the table. 11 and 12 are the rate and games overlays, and 13 and 14 are the Lions
	/// screens.
	/// </summary>
	public GameObject[] guiScreens;
	/// <summary>
	/// ReadyClick stores the panel index it slid away here, so Back2Click can slide the same panel
	/// back in.
	/// </summary>
	int teamBack;
	/// <summary>
	/// This is the orthographic size worked out in Start. Update grows the camera back toward it
	/// while camZooming is set.
	/// </summary>
	float camSize;
	bool camZooming;
	public GameObject tipTextOb;
	public GameObject tipTitleOb;
	public GameObject tipTextNum;

	public GameObject shirt1;
	public GameObject shirt2;
	public Text shirtLionsOpp;

	public GameObject belowShirt1;
	public GameObject belowShirt2;

	public GameObject friendlyShirt1;
	public GameObject friendlyShirt2;

	public GameObject tableText;

	public GameObject pitch;


	/// <summary>
	/// OnApplicationPause sets this. OpenFacebookPage reads it to see whether the app-link attempt
	/// sent the user out of the game.
	/// </summary>
	bool leftApp;

	/// <summary>
	/// This is true while OpenFacebookPage is waiting, so FBClick cannot start a second attempt.
	/// </summary>
	bool isLooking;

	string CGText1;
	string CGText2;
	string CGText3;
	string CGText4;

	string RateText;	
	// Use this for initialization
	void Start (){
		// These are store links. CGClick opens one of them for choice 0 to 3.
		CGText1 = "market://details?id=com.examplegames.sailing";
		CGText2 = "market://details?id=com.examplegames.ripple";
		CGText3 = "market://details?id=com.examplegames.pirates";
		CGText4 = "market://details?id=com.examplegames.arshooter";

		RateText = "market://details?id=com.examplegames.rwc";

		// Start resets the per-instance pick markers. MenuBack relies on them being false unless a
		// handler in this scene set them.
		tacCount = 0;

		isRCTeam = false;
		isRCEnemy = false;

		is6Team = false;
		is6Enemy = false;

		isTeam = false;
		isEnemy = false;
		// Orthographic size is half the view height, so dividing by 2×aspect fixes the visible
		// width at 19.25 units when Logo.aspect is width over height. For example, an aspect of
		// 1.6 gives a size of about 6.02.
		camSize = 19.25f / (2 * Logo.aspect);
		Camera.main.orthographicSize = camSize;

		// The side named "ENG" always shows in grey 204, whatever its stored colour.
		if (Teams.teamName == "ENG"){
			scoreColorTeam = colorToHex(new Color32 (204,204,204,255));
		}else{
			scoreColorTeam = colorToHex(Teams.teamColour);
		}

		if (Teams.enemyName == "ENG"){
			scoreColorEnemy = colorToHex(new Color32 (204,204,204,255));
		}else{
			scoreColorEnemy = colorToHex(Teams.enemyColour);
		}
		
		TeamColours ();

		// Coming back with isMenu set shows the mode panel directly, in place of panel 1.
		if (isMenu){
			guiScreens[1].SetActive(false);
			guiScreens[2].transform.localPosition = Vector3.zero;
		}else if (isMenu2){
			// MenuBack runs with every pick marker false here, so it only redraws the shirt labels
			// from the Teams data and sets isMenu2 again. Panel 9 is then shown.
			MenuBack();
			guiScreens[1].SetActive(false);
			guiScreens[9].transform.localPosition = Vector3.zero;
		}else if (isMenu3){
			MenuBack();
			guiScreens[1].SetActive(false);
			guiScreens[0].transform.localPosition = guiRight;
			if (is6Nat == true){
				// Each row is a team from tourn6All, in list order, tinted with its colour hex
				// plus an "ff" alpha. Its columns are the wins, draws, losses and points
				// difference stored under that team's index. Six Nations prints six rows.
				tableText.GetComponent<Text>().text = "	W D L  PD\n"+        
					"<color=#"+colorToHex(Teams.tournColour[tourn6All[0]])+"ff>"+Teams.tournName[tourn6All[0]]+"	 "+Teams.tourn6Wins[tourn6All[0]]+"  "+Teams.tourn6Draws[tourn6All[0]]+"  "+Teams.tourn6Losses[tourn6All[0]]+"  "+Teams.tourn6Diff[tourn6All[0]]+"</color>\n"+        
					"<color=#"+colorToHex(Teams.tournColour[tourn6All[1]])+"ff>"+Teams.tournName[tourn6All[1]]+"	 "+Teams.tourn6Wins[tourn6All[1]]+"  "+Teams.tourn6Draws[tourn6All[1]]+"  "+Teams.tourn6Losses[tourn6All[1]]+"  "+Teams.tourn6Diff[tourn6All[1]]+"</color>\n"+
					"<color=#"+colorToHex(Teams.tournColour[tourn6All[2]])+"ff>"+Teams.tournName[tourn6All[2]]+"	 "+Teams.tourn6Wins[tourn6All[2]]+"  "+Teams.tourn6Draws[tourn6All[2]]+"  "+Teams.tourn6Losses[tourn6All[2]]+"  "+Teams.tourn6Diff[tourn6All[2]]+"</color>\n"+ 
					"<color=#"+colorToHex(Teams.tournColour[tourn6All[3]])+"ff>"+Teams.tournName[tourn6All[3]]+"	 "+Teams.tourn6Wins[tourn6All[3]]+"  "+Teams.tourn6Draws[tourn6All[3]]+"  "+Teams.tourn6Losses[tourn6All[3]]+"  "+Teams.tourn6Diff[tourn6All[3]]+"</color>\n"+
					"<color=#"+colorToHex(Teams.tournColour[tourn6All[4]])+"ff>"+Teams.tournName[tourn6All[4]]+"	 "+Teams.tourn6Wins[tourn6All[4]]+"  "+Teams.tourn6Draws[tourn6All[4]]+"  "+Teams.tourn6Losses[tourn6All[4]]+"  "+Teams.tourn6Diff[tourn6All[4]]+"</color>\n"+
					"<color=#"+colorToHex(Teams.tournColour[tourn6All[5]])+"ff>"+Teams.tournName[tourn6All[5]]+"	 "+Teams.tourn6Wins[tourn6All[5]]+"  "+Teams.tourn6Draws[tourn6All[5]]+"  "+Teams.tourn6Losses[tourn6All[5]]+"  "+Teams.tourn6Diff[tourn6All[5]]+"</color>";
			}else if (isRC == true){
				// RC has four sides, so only tourn6All[0] to [3] are printed.
				tableText.GetComponent<Text>().text = "	W D L  PD\n"+        
					"<color=#"+colorToHex(Teams.tournColour[tourn6All[0]])+"ff>"+Teams.tournName[tourn6All[0]]+"	 "+Teams.tourn6Wins[tourn6All[0]]+"  "+Teams.tourn6Draws[tourn6All[0]]+"  "+Teams.tourn6Losses[tourn6All[0]]+"  "+Teams.tourn6Diff[tourn6All[0]]+"</color>\n"+        
					"<color=#"+colorToHex(Teams.tournColour[tourn6All[1]])+"ff>"+Teams.tournName[tourn6All[1]]+"	 "+Teams.tourn6Wins[tourn6All[1]]+"  "+Teams.tourn6Draws[tourn6All[1]]+"  "+Teams.tourn6Losses[tourn6All[1]]+"  "+Teams.tourn6Diff[tourn6All[1]]+"</color>\n"+
					"<color=#"+colorToHex(Teams.tournColour[tourn6All[2]])+"ff>"+Teams.tournName[tourn6All[2]]+"	 "+Teams.tourn6Wins[tourn6All[2]]+"  "+Teams.tourn6Draws[tourn6All[2]]+"  "+Teams.tourn6Losses[tourn6All[2]]+"  "+Teams.tourn6Diff[tourn6All[2]]+"</color>\n"+ 
					"<color=#"+colorToHex(Teams.tournColour[tourn6All[3]])+"ff>"+Teams.tournName[tourn6All[3]]+"	 "+Teams.tourn6Wins[tourn6All[3]]+"  "+Teams.tourn6Draws[tourn6All[3]]+"  "+Teams.tourn6Losses[tourn6All[3]]+"  "+Teams.tourn6Diff[tourn6All[3]]+"</color>";
			}
			guiScreens[10].SetActive(true);
		}


		// This check is outside the chain above, so it applies even if one of those flags was also
		// set. It reloads the Lions series tally and the opponent's label.
		if (isLions){
			guiScreens[1].SetActive(false);
			guiScreens[14].transform.localPosition = Vector3.zero;

			lionsWinText.text = Teams.lionsWins.ToString();
			lionsLossText.text = Teams.lionsLosses.ToString();
			shirtLionsOpp.text = "<color=#"+scoreColorEnemy+"ff>"+Teams.enemyName
				+"\n"+Teams.enemyStrengthStat+"\n"+Teams.enemySpeedStat+"\n"+Teams.enemyKickerStat+"</color>";
		}


		// Restores the music and sound toggles from the shared helper. A visible X marks a channel
		// that is off.
		if (!SoundEffectsHelper.Instance.isMusicOn){
			musicOb.enabled = false;
			musicX.SetActive(true);
		}
		if (!SoundEffectsHelper.Instance.isSoundOn){
			soundX.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update (){
		// Adds 0.05 each frame while the size is at or below camSize. It stops on the first frame
		// the size is above camSize, so it can overshoot by up to 0.05.
		if (camZooming){
			if (Camera.main.orthographicSize <= camSize){
				Camera.main.orthographicSize += 0.05f;
			}else{
				camZooming = false;
			}
		}
	}
	/* Buttons UI */
	public void TutClick (){
		// isTutMenu is cleared before the fade starts loading the tutorial scene.
		SoundEffectsHelper.Instance.MakeClickSound();
		isTutMenu = false;
		AutoFade.inst.LoadLevel("tutorial",0.75f,0.5f,Color.black);
	}

	public void SkipClick (){
		SoundEffectsHelper.Instance.MakeClickSound();
		// isMenu makes any later reload of this scene open straight on the mode panel.
		isTutMenu = false;
		isMenu = true;
		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[1].transform,guiLeft));
			StartCoroutine(SlideScreen(guiScreens[2].transform,Vector3.zero));
		}
	}

	public void QuickClick (){
		SoundEffectsHelper.Instance.MakeClickSound();
		isMenu = false;
		isTourn = false;
		is6Nat = false;
		isRC = false;
		isLions = false;
		// Team 20 is the side LionsOpp assigns. A quick match swaps it for team 10 and redraws the
		// labels, so the Lions side is not carried into a normal match.
		if (Teams.teamNumber == 20){
			teamNum = 10;
			Teams.teamNumber = teamNum;
			Teams.teamName = Teams.tournName[teamNum];
			Teams.teamColour = Teams.tournColour[teamNum];
			Teams.teamTackle = Teams.tournTackle[teamNum];
			Teams.teamStrengthStat = Teams.tournStrengthStat[teamNum];
			Teams.teamSpeed = Teams.tournSpeed[teamNum];
			Teams.teamSpeedStat = Teams.tournSpeedStat[teamNum];
			Teams.teamKick = Teams.tournKick[teamNum];
			Teams.teamKickerStat = Teams.tournKickerStat[teamNum];
			scoreColorTeam = colorToHex(Teams.teamColour);
			TeamColours ();
		}
		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[2].transform,guiLeft));
			StartCoroutine(SlideScreen(guiScreens[7].transform,Vector3.zero));
		}
	}

	public void TeamClick (){
		SoundEffectsHelper.Instance.MakeClickSound();
		is6Nat = false;
		isRC = false;
		isTourn = false;
		// TeamClick3 reads isTeam to store the next list pick as the player's team and return to
		// panel 7.
		isTeam = true;
		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[0].transform,guiRight));
			StartCoroutine(SlideScreen(guiScreens[7].transform,guiRight));
			StartCoroutine(SlideScreen(guiScreens[6].transform,Vector3.zero));
		}
	}

	/// <summary>
	/// Starts a Lions series against oppNum. The tally is zeroed, team 20 is set as the player's
	/// side, the opponent row is copied, and the opponent label is redrawn before the panels slide.
	/// </summary>
	public void LionsOpp (int oppNum){
		SoundEffectsHelper.Instance.MakeClickSound();

		Teams.lionsWins = 0;
		Teams.lionsLosses = 0;
		
		lionsWinText.text = Teams.lionsWins.ToString();
		lionsLossText.text = Teams.lionsLosses.ToString();
		
		teamNum = 20;
		Teams.teamNumber = teamNum;
		Teams.teamName = Teams.tournName[teamNum];
		Teams.teamColour = Teams.tournColour[teamNum];
		Teams.teamTackle = Teams.tournTackle[teamNum];
		Teams.teamStrengthStat = Teams.tournStrengthStat[teamNum];
		Teams.teamSpeed = Teams.tournSpeed[teamNum];
		Teams.teamSpeedStat = Teams.tournSpeedStat[teamNum];
		Teams.teamKick = Teams.tournKick[teamNum];
		Teams.teamKickerStat = Teams.tournKickerStat[teamNum];
		enemyNum = oppNum;
		Teams.enemyNumber = enemyNum;
		Teams.enemyName = Teams.tournName[enemyNum];
		Teams.enemyColour = Teams.tournColour[enemyNum];
		Teams.enemyTackle = Teams.tournTackle[enemyNum];
		Teams.enemyStrengthStat = Teams.tournStrengthStat[enemyNum];
		Teams.enemySpeed = Teams.tournSpeed[enemyNum];
		Teams.enemySpeedStat = Teams.tournSpeedStat[enemyNum];
		Teams.enemyKick = Teams.tournKick[enemyNum];
		Teams.enemyKickerStat = Teams.tournKickerStat[enemyNum];

		scoreColorEnemy = colorToHex(Teams.enemyColour);

		shirtLionsOpp.text = "<color=#"+scoreColorEnemy+"ff>"+Teams.enemyName
			+"\n"+Teams.enemyStrengthStat+"\n"+Teams.enemySpeedStat+"\n"+Teams.enemyKickerStat+"</color>";

		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[13].transform,guiLeft));
			StartCoroutine(SlideScreen(guiScreens[14].transform,Vector3.zero));

			// Panel 0 is snapped off to the right first, so it slides in from that side and does
			// not move from wherever it was.
			guiScreens[0].transform.localPosition = guiRight;
			StartCoroutine(SlideScreen(guiScreens[0].transform,Vector3.zero));
		}
	}
	

	public void SoundClick (){
		// The X overlay doubles as the stored state. The click sound plays after the toggle, so
		// switching sound on is heard and switching it off is silent.
		if (soundX.activeSelf){
			SoundEffectsHelper.Instance.isSoundOn = true;
			soundX.SetActive(false);
		}else{
			SoundEffectsHelper.Instance.isSoundOn = false;
			soundX.SetActive(true);
		}
		SoundEffectsHelper.Instance.MakeClickSound();
	}

	public void MusicClick(){
		// The click plays before the toggle, and disabling the AudioSource stops the music at
		// once.
		SoundEffectsHelper.Instance.MakeClickSound();
		if (musicX.activeSelf){
			musicX.SetActive(false);
			SoundEffectsHelper.Instance.isMusicOn = true;
			musicOb.enabled = true;
		}else{

			musicX.SetActive(true);
			SoundEffectsHelper.Instance.isMusicOn = false;
			musicOb.enabled = false;
		}
	}

	public void EnemyClick (){
		SoundEffectsHelper.Instance.MakeClickSound();
		is6Nat = false;
		isRC = false;
		isTourn = false;
		// TeamClick3 reads isEnemy to store the next list pick as the opponent.
		isEnemy = true;
		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[0].transform,guiRight));
			StartCoroutine(SlideScreen(guiScreens[7].transform,guiRight));
			StartCoroutine(SlideScreen(guiScreens[6].transform,Vector3.zero));
		}
	}

	public void TournClick (){
		SoundEffectsHelper.Instance.MakeClickSound();
		isMenu = false;
		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[2].transform,guiLeft));
			StartCoroutine(SlideScreen(guiScreens[3].transform,Vector3.zero));
		}
	}

	public void LionsClick(){
		SoundEffectsHelper.Instance.MakeClickSound();
		is6Nat = false;
		isRC = false;
		isTourn = false;
		isMenu = false;
		// isLions is static, so a reload of this scene goes back to the Lions panel 14.
		isLions = true;
		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[0].transform,guiLeft));
			StartCoroutine(SlideScreen(guiScreens[2].transform,guiLeft));
			StartCoroutine(SlideScreen(guiScreens[13].transform,Vector3.zero));
		}
	}

	public void PracClick (){
		SoundEffectsHelper.Instance.MakeClickSound();
		// Practice mode loads the match scene with isPractice true. The tournament flags are
		// cleared so no results are recorded against them.
		GameManager.isHalfTime = false;
		isTourn = false;
		is6Nat = false;
		isRC = false;
		isLions = false;
		GameManager.isPractice = true;
		AutoFade.inst.LoadLevel("level",0.75f,0.5f,Color.black);
	}

	public void FBClick (){
		SoundEffectsHelper.Instance.MakeClickSound();
		// isLooking blocks a second attempt until the one-second check in OpenFacebookPage has
		// finished.
		if (!isLooking){
			StartCoroutine(OpenFacebookPage());
		}
	}

	public void SeeGames (int slideDir){
		SoundEffectsHelper.Instance.MakeClickSound();
		// A slideDir of 1 shows the games overlay, and any other value hides it.
		if (slideDir == 1){
			guiScreens[12].SetActive(true);
		}else{
			guiScreens[12].SetActive(false);
		}

	}

	public void CGClick (int choice){
		SoundEffectsHelper.Instance.MakeClickSound();
		// A choice outside 0 to 3 opens nothing but still plays the click.
		if (choice == 0){
			Application.OpenURL (CGText1);
		}else if (choice == 1){
			Application.OpenURL (CGText2);
		}else if (choice == 2){
			Application.OpenURL (CGText3);
		}else if (choice == 3){
			Application.OpenURL (CGText4);
		}
	}

	public void SeeRate (int slideDir){

		// This slide does not check isAnimating, so it can overlap other slides.
		if (slideDir == 1){
			StartCoroutine(SlideScreen(guiScreens[11].transform,Vector3.zero));
		}else{
			StartCoroutine(SlideScreen(guiScreens[11].transform,guiRight));
		}

	}

	public void RateClick (){
		SoundEffectsHelper.Instance.MakeClickSound();
		Application.OpenURL (RateText);
	}

	/// <summary>
	/// Returns to the mode panel from any panel index. All mode flags are cleared and isMenu is
	/// set, so a reload also lands on the mode panel.
	/// </summary>
	public void BackClick (int screen){
		SoundEffectsHelper.Instance.MakeClickSound();
		isTourn = false;
		is6Nat = false;
		isRC = false;
		isMenu2 = false;
		isLions = false;
		isMenu = true;
		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[screen].transform,guiRight));
			StartCoroutine(SlideScreen(guiScreens[0].transform,Vector3.zero));
			StartCoroutine(SlideScreen(guiScreens[2].transform,Vector3.zero));
		}
	}

	public void WCClick(){
		SoundEffectsHelper.Instance.MakeClickSound();
		is6Nat = false;
		isRC = false;
		isLions = false;
		// World Cup uses the general team list, panel 6. TeamClick3 sees isTourn and runs the
		// World Cup setup in MenuBack.
		isTourn = true;
		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[0].transform,guiRight));
			StartCoroutine(SlideScreen(guiScreens[3].transform,guiRight));
			StartCoroutine(SlideScreen(guiScreens[6].transform,Vector3.zero));
		}
	}

	public void SixClick(){
		SoundEffectsHelper.Instance.MakeClickSound();
		isTourn = false;
		isRC = false;
		isLions = false;
		// Six Nations uses team list 4, whose buttons call TeamClick1.
		is6Nat = true;
		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[0].transform,guiRight));
			StartCoroutine(SlideScreen(guiScreens[3].transform,guiRight));
			StartCoroutine(SlideScreen(guiScreens[4].transform,Vector3.zero));
		}
	}

	public void RCClick(){
		SoundEffectsHelper.Instance.MakeClickSound();
		isTourn = false;
		is6Nat = false;
		isLions = false;
		// RC uses team list 5, whose buttons call TeamClick2.
		isRC = true;
		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[0].transform,guiRight));
			StartCoroutine(SlideScreen(guiScreens[3].transform,guiRight));
			StartCoroutine(SlideScreen(guiScreens[5].transform,Vector3.zero));
		}
	}

	public void TeamClick1 (int team){
		SoundEffectsHelper.Instance.MakeClickSound();
		teamNum = team;
		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[4].transform,guiLeft));
			StartCoroutine(SlideScreen(guiScreens[0].transform,Vector3.zero));
			StartCoroutine(SlideScreen(guiScreens[9].transform,Vector3.zero));
		}
		// MenuBack runs even when the slides were skipped. is6Team together with the static is6Nat
		// selects the Six Nations fixture builder.
		is6Team = true;
		MenuBack();
	}

	public void TeamClick2 (int team){
		SoundEffectsHelper.Instance.MakeClickSound();
		teamNum = team;
		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[5].transform,guiLeft));
			StartCoroutine(SlideScreen(guiScreens[0].transform,Vector3.zero));
			StartCoroutine(SlideScreen(guiScreens[9].transform,Vector3.zero));
		}
		// isRCTeam together with the static isRC selects the RC fixture builder in MenuBack.
		isRCTeam = true;
		MenuBack();
	}

	public void TeamClick3 (int team){
		SoundEffectsHelper.Instance.MakeClickSound();

		int screenInd = 0;
		// isTeam and isEnemy come from TeamClick or EnemyClick and lead to quick-match panel 7.
		// isTourn comes from WCClick, sets isTeam so MenuBack builds the World Cup path, and leads
		// to preview panel 9. If no flag is set, screenInd stays 0 and only panel 0 is brought in.
		if (isTeam){
			teamNum = team;
			screenInd = 7;
		}else if (isEnemy){
			enemyNum = team;
			screenInd = 7;
		}else if (isTourn){
			isTeam = true;
			teamNum = team;
			screenInd = 9;
		}
		

		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[6].transform,guiLeft));
			StartCoroutine(SlideScreen(guiScreens[0].transform,Vector3.zero));
			StartCoroutine(SlideScreen(guiScreens[screenInd].transform,Vector3.zero));
		}
		MenuBack();
	}

	public void ReadyClick (int teamScreen){
		SoundEffectsHelper.Instance.MakeClickSound();
		teamBack = teamScreen;
		// The integer Range excludes its upper bound, so the first tip shown is page 0 to 4 at
		// random.
		tacCount = Random.Range(0,5);
		isMenu2 = false;
		if (!isAnimating){
			// MenuZoom moves this object along a short path and starts the camera zoom that Update
			// drives.
			StartCoroutine(MenuZoom(new Vector3(-0.1f,-3f,-1f)));
			StartCoroutine(SlideScreen(guiScreens[teamScreen].transform,guiLeft));
			StartCoroutine(SlideScreen(guiScreens[0].transform,guiLeft));
			StartCoroutine(SlideScreen(guiScreens[8].transform,Vector3.zero));
		}
		tipTextNum.GetComponent<Text>().text = (tacCount+1).ToString() + " of 5";
		// The pitch tweens into view over one second. Back2Click moves it back out to x=25.
		pitch.transform.positionTo(1f, new Vector3 (0,-3.25f,0));
		tacSwitch(tacCount);
	}

	public void Back2Click (){
		SoundEffectsHelper.Instance.MakeClickSound();
		// Every tip object and the pitch leave together, and the camera returns to (0,0,-1).
		// isMenu2 is set so a reload goes back to the preview.
		tac1.transform.positionTo(1f, new Vector3 (-25,-4,0));
		tac2.transform.positionTo(1f, new Vector3 (-25,-4,0));
		tac3.transform.positionTo(1f, new Vector3 (-25,-4,0));
		tac4.transform.positionTo(1f, new Vector3 (-25,-4,0));
		tac5.transform.positionTo(1f, new Vector3 (-25,-4,0));
		pitch.transform.positionTo(1f, new Vector3 (25,-3.25f,0));
		Camera.main.transform.positionTo(1f, new Vector3 (0f,0f,-1f));
		isMenu2 = true;
		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[8].transform,guiRight));
			StartCoroutine(SlideScreen(guiScreens[0].transform,Vector3.zero));
			StartCoroutine(SlideScreen(guiScreens[teamBack].transform,Vector3.zero));
		}
	}

	public void CycleHelp (){		
		SoundEffectsHelper.Instance.MakeClickSound();
		// The check uses the page being left. Moving on from page 1 or later marks the player as
		// having read the tips.
		if (tacCount >= 1){
			isGUIPlayerReady = true;
		}
		// Pages cycle through 0, 1, 2, 3, 4 and back to 0.
		if (tacCount < 4){
			tacCount ++;
		}else{
			tacCount = 0;
		}
		tipTextNum.GetComponent<Text>().text = (tacCount+1).ToString() + " of 5";
		tacSwitch(tacCount);
	}

	/// <summary>
	/// Each page index brings one tip object to x=0 and sends the other four to x=-25. Page 0 maps
	/// to tac1 and page 4 to tac5, and any other index changes nothing.
	/// </summary>
	void tacSwitch (int tac){		
		if (tac == 1){		
			tac4.transform.positionTo(1f, new Vector3 (-25,-4,0));		
			tac5.transform.positionTo(1f, new Vector3 (-25,-4,0));			
			tac1.transform.positionTo(1f, new Vector3 (-25,-4,0));
			tac3.transform.positionTo(1f, new Vector3 (-25,-4,0));
			tac2.transform.positionTo(1f, new Vector3 (0,-4,0));
			tipTitleOb.GetComponent<Text>().text = "DEFENCE:";
			tipTextOb.GetComponent<Text>().text = "YOU CONTROL THE CLOSEST PLAYER, MARKED WITH THE CIRCLE\n"+
													"WHEN THE CIRCLE IS RED TAP ANYWHERE TO TACKLE";
		}else if (tac == 2){		
			tac4.transform.positionTo(1f, new Vector3 (-25,-4,0));		
			tac5.transform.positionTo(1f, new Vector3 (-25,-4,0));		
			tac1.transform.positionTo(1f, new Vector3 (-25,-4,0));
			tac2.transform.positionTo(1f, new Vector3 (-25,-4,0));
			tac3.transform.positionTo(1f, new Vector3 (0,-4,0));
			tipTitleOb.GetComponent<Text>().text = "TURNOVERS:";
			tipTextOb.GetComponent<Text>().text = "EACH TACKLE INCREASES YOUR RISK OF LOSING THE BALL\n"+
													"PASS JUST BEFORE GETTING TACKLED TO PULL IN DEFENDERS";

		}else if (tac == 0){		
			tac4.transform.positionTo(1f, new Vector3 (-25,-4,0));				
			tac5.transform.positionTo(1f, new Vector3 (-25,-4,0));				
			tac2.transform.positionTo(1f, new Vector3 (-25,-4,0));
			tac3.transform.positionTo(1f, new Vector3 (-25,-4,0));
			tac1.transform.positionTo(1f, new Vector3 (0,-4,0));
			tipTitleOb.GetComponent<Text>().text = "WITH BALL IN HAND:";
			tipTextOb.GetComponent<Text>().text = "HOLD EITHER RED BUTTON TO MOVE LEFT OR RIGHT\n"+
													"TAP ANY OTHER PLAYER TO PASS";

		}else if (tac == 3){		
			tac1.transform.positionTo(1f, new Vector3 (-25,-4,0));				
			tac5.transform.positionTo(1f, new Vector3 (-25,-4,0));					
			tac2.transform.positionTo(1f, new Vector3 (-25,-4,0));
			tac3.transform.positionTo(1f, new Vector3 (-25,-4,0));
			tac4.transform.positionTo(1f, new Vector3 (0,-4,0));
			tipTitleOb.GetComponent<Text>().text = "SCORING TIPS:";
			tipTextOb.GetComponent<Text>().text = "OPPONENT DEFENCE IS WEAKER NEAR THE PITCH'S EDGE\n"+
													"PASS THE BALL OUT WIDE AND SCORE TRIES IN THE CORNERS";

		}else if (tac == 4){		
			tac4.transform.positionTo(1f, new Vector3 (-25,-4,0));				
			tac1.transform.positionTo(1f, new Vector3 (-25,-4,0));					
			tac2.transform.positionTo(1f, new Vector3 (-25,-4,0));
			tac3.transform.positionTo(1f, new Vector3 (-25,-4,0));
			tac5.transform.positionTo(1f, new Vector3 (0,-4,0));
			tipTitleOb.GetComponent<Text>().text = "KICKING:";
			tipTextOb.GetComponent<Text>().text = "IN OWN HALF, TAP BOTH BUTTONS AT ONCE TO KICK\n"+
													"RECOMMENDED IF TACKLED >3 TIMES NEAR OWN TRY LINE";
		}		
	}

	public void PlayClick (){
		SoundEffectsHelper.Instance.MakeClickSound();
		// Only the scores and the half-time and practice flags are reset. The tournament path and
		// tallies carry into the match scene.
		GameManager.score = 0;
		GameManager.scoreEnemy = 0;
		GameManager.isHalfTime = false;
		GameManager.isPractice = false;
		AutoFade.inst.LoadLevel("level",0.75f,0.5f,Color.black);
	}

	public void TableClick (){
		SoundEffectsHelper.Instance.MakeClickSound();
		if (!isAnimating){
			StartCoroutine(SlideScreen(guiScreens[10].transform,guiLeft));
			StartCoroutine(SlideScreen(guiScreens[0].transform,Vector3.zero));
			StartCoroutine(SlideScreen(guiScreens[9].transform,Vector3.zero));
		}
	}
	/* Animate GUI */
	
	IEnumerator SlideScreen(Transform screenOff,Vector3 screenPosOff){
		isAnimating = true;

		yield return StartCoroutine (Go.to ( screenOff, 0.75f, new GoTweenConfig ()
		                                                     .localPosition(screenPosOff)
		                                                     .setEaseType(GoEaseType.QuadIn)
		                                                     ). waitForCompletion());

		isAnimating = false;
	}

	/// <summary>
	/// The spline has two points, this object's current position and the target, so the object
	/// moves in a straight line over 0.75 s.
	/// </summary>
	IEnumerator MenuZoom(Vector3 zoom){
		isAnimating = true;
		camZooming = true;
		List<Vector3> pointsMenu = new List<Vector3>();
		pointsMenu.Add(transform.position);
		pointsMenu.Add(zoom);
		
		GoSpline spline = new GoSpline(pointsMenu);

		yield return StartCoroutine (Go.to ( transform, 0.75f, new GoTweenConfig ()
		                                       .positionPath (spline )
		                                       .setEaseType(GoEaseType.QuadIn)
											   ). waitForCompletion());

		isAnimating = false;
	}

	void TeamColours (){
		SoundEffectsHelper.Instance.MakeClickSound();
		// The rich-text colour tag is the team's hex followed by "ff" for full alpha. Both the
		// main and the friendly shirt pairs get the same name and stats text.
		shirt1.GetComponent<Text>().text = "<color=#"+scoreColorTeam+"ff>"+Teams.teamName
			+"\n"+Teams.teamStrengthStat+"\n"+Teams.teamSpeedStat+"\n"+Teams.teamKickerStat+"</color>";
		shirt2.GetComponent<Text>().text = "<color=#"+scoreColorEnemy+"ff>"+Teams.enemyName
			+"\n"+Teams.enemyStrengthStat+"\n"+Teams.enemySpeedStat+"\n"+Teams.enemyKickerStat+"</color>";

		friendlyShirt1.GetComponent<Text>().text = "<color=#"+scoreColorTeam+"ff>"+Teams.teamName
			+"\n"+Teams.teamStrengthStat+"\n"+Teams.teamSpeedStat+"\n"+Teams.teamKickerStat+"</color>";
		friendlyShirt2.GetComponent<Text>().text = "<color=#"+scoreColorEnemy+"ff>"+Teams.enemyName
			+"\n"+Teams.enemyStrengthStat+"\n"+Teams.enemySpeedStat+"\n"+Teams.enemyKickerStat+"</color>";

		// The line under each shirt depends on the mode. World Cup shows this class's static win
		// and loss counters. Six Nations and RC show the per-team arrays in Teams, including
		// draws. In other modes the text is left as it was.
		if (isTourn){
			belowShirt1.GetComponent<Text>().text = teamWins.ToString()+" won : "+teamLoses.ToString()+" lost";
			belowShirt2.GetComponent<Text>().text = enemyWins.ToString()+" won : "+enemyLoses.ToString()+" lost";
		}else if (is6Nat){
			belowShirt1.GetComponent<Text>().text = Teams.tourn6Wins[Teams.teamNumber].ToString()+" won : "+Teams.tourn6Draws[Teams.teamNumber].ToString()+" drawn : "+Teams.tourn6Losses[Teams.teamNumber].ToString()+" lost";
			belowShirt2.GetComponent<Text>().text = Teams.tourn6Wins[Teams.enemyNumber].ToString()+" won : "+Teams.tourn6Draws[Teams.enemyNumber].ToString()+" drawn : "+Teams.tourn6Losses[Teams.enemyNumber].ToString()+" lost";
		}else if (isRC){
			belowShirt1.GetComponent<Text>().text = Teams.tourn6Wins[Teams.teamNumber].ToString()+" won : "+Teams.tourn6Draws[Teams.teamNumber].ToString()+" drawn : "+Teams.tourn6Losses[Teams.teamNumber].ToString()+" lost";
			belowShirt2.GetComponent<Text>().text = Teams.tourn6Wins[Teams.enemyNumber].ToString()+" won : "+Teams.tourn6Draws[Teams.enemyNumber].ToString()+" drawn : "+Teams.tourn6Losses[Teams.enemyNumber].ToString()+" lost";
		}
		

	}

	/// <summary>
	/// Applies whatever the last list pick marked. The team branch copies the team row and, for
	/// tournament modes, sets the opponent and clears the tallies. The enemy branch copies the
	/// chosen opponent, and then the labels are redrawn.
	/// </summary>
	void MenuBack(){
		SoundEffectsHelper.Instance.MakeClickSound();
		if (isTeam || is6Team || isRCTeam){
			Teams.teamNumber = teamNum;
			Teams.teamName = Teams.tournName[teamNum];
			Teams.teamColour = Teams.tournColour[teamNum];
			Teams.teamTackle = Teams.tournTackle[teamNum];
			Teams.teamStrengthStat = Teams.tournStrengthStat[teamNum];
			Teams.teamSpeed = Teams.tournSpeed[teamNum];
			Teams.teamSpeedStat = Teams.tournSpeedStat[teamNum];
			Teams.teamKick = Teams.tournKick[teamNum];
			Teams.teamKickerStat = Teams.tournKickerStat[teamNum];

			if (Teams.teamName == "ENG"){
				scoreColorTeam = colorToHex(new Color32 (204,204,204,255));
			}else{
				scoreColorTeam = colorToHex(Teams.teamColour);
			}

			//World Cup
			if (isTourn){
				// World Cup groups are the blocks 0–4, 5–9, 10–14 and 15–19. For example, teamNum
				// 7 gives tournPath [5,6,8,9]. Range(0,4) then yields, say, 2, so the opponent is
				// 8 and the path left is [5,6,9]. A teamNum outside 0–19 matches no block, leaving
				// tournPath empty and enemyNum unchanged.
				matchNumber = 0;
				tournPath.Clear();
				if (teamNum >= 0 && teamNum < 5){
					for (int i = 0; i < 5; i++){
						if (i != teamNum){
							tournPath.Add(i);
						}
					}
					int rand = Random.Range(0,4-matchNumber);
					enemyNum = tournPath[rand];
					tournPath.RemoveAt(rand);
				}else if (teamNum >= 5 && teamNum < 10){
					for (int i = 5; i < 10; i++){
						if (i != teamNum){
							tournPath.Add(i);
						}
					}
					int rand = Random.Range(0,4-matchNumber);
					enemyNum = tournPath[rand];
					tournPath.RemoveAt(rand);
				}else if (teamNum >= 10 && teamNum < 15){
					for (int i = 10; i < 15; i++){
						if (i != teamNum){
							tournPath.Add(i);
						}
					}
					int rand = Random.Range(0,4-matchNumber);
					enemyNum = tournPath[rand];
					tournPath.RemoveAt(rand);
				}else if (teamNum >= 15 && teamNum < 20){
					for (int i = 15; i < 20; i++){
						if (i != teamNum){
							tournPath.Add(i);
						}
					}
					int rand = Random.Range(0,4-matchNumber);
					enemyNum = tournPath[rand];
					tournPath.RemoveAt(rand);
				}
				teamWins = 0;
				teamLoses = 0;
				enemyLoses = 0;
				enemyWins = 0;
				Teams.enemyNumber = enemyNum;
				Teams.enemyName = Teams.tournName[enemyNum];
				Teams.enemyColour = Teams.tournColour[enemyNum];
				Teams.enemyTackle = Teams.tournTackle[enemyNum];
				Teams.enemyStrengthStat = Teams.tournStrengthStat[enemyNum];
				Teams.enemySpeed = Teams.tournSpeed[enemyNum];
				Teams.enemySpeedStat = Teams.tournSpeedStat[enemyNum];
				Teams.enemyKick = Teams.tournKick[enemyNum];
				Teams.enemyKickerStat = Teams.tournKickerStat[enemyNum];

				if (Teams.enemyName == "ENG"){
					scoreColorEnemy = colorToHex(new Color32 (204,204,204,255));
				}else{
					scoreColorEnemy = colorToHex(Teams.enemyColour);
				}
			//6 Nations
			}else if (is6Nat){
				// These six indices are the Six Nations sides, in one fixed order used by all
				// three lists. The player's side is removed from tournPath and tourn6Path by its
				// position in that order.
				matchNumber = 0;
				tournPath.Clear();
				tournPath.Add(1);
				tournPath.Add(16);
				tournPath.Add(8);
				tournPath.Add(2);
				tournPath.Add(15);
				tournPath.Add(17);

				tourn6Path.Clear();
				tourn6Path.Add(1);
				tourn6Path.Add(16);
				tourn6Path.Add(8);
				tourn6Path.Add(2);
				tourn6Path.Add(15);
				tourn6Path.Add(17);

				tourn6All.Clear();
				tourn6All.Add(1);
				tourn6All.Add(16);
				tourn6All.Add(8);
				tourn6All.Add(2);
				tourn6All.Add(15);
				tourn6All.Add(17);

				if (teamNum == 1 ){
					tournPath.RemoveAt(0);
					tourn6Path.RemoveAt(0);
				}else if(teamNum == 16 ){
					tournPath.RemoveAt(1);
					tourn6Path.RemoveAt(1);
				}else if(teamNum == 8 ){
					tournPath.RemoveAt(2);
					tourn6Path.RemoveAt(2);
				}else if(teamNum == 2 ){
					tournPath.RemoveAt(3);
					tourn6Path.RemoveAt(3);
				}else if(teamNum == 15 ){
					tournPath.RemoveAt(4);
					tourn6Path.RemoveAt(4);
				}else if(teamNum == 17 ){
					tournPath.RemoveAt(5);
					tourn6Path.RemoveAt(5);
				}

				// Range(0,5) picks one of the five remaining opponents. tourn6Ind is set one place
				// before the pick, wrapping from 0 to 4. For example, a pick of 0 gives 4 and a
				// pick of 3 gives 2.
				int rand = Random.Range(0,5);
				enemyNum = tournPath[rand];
				tournPath.RemoveAt(rand);
				tourn6Start = rand;
				tourn6Ind = tourn6Start;
				if (tourn6Ind > 0){
					tourn6Ind --;
				}else{
					tourn6Ind = 4;
				}
				tourn6Beg = tourn6Ind;

				teamWins = 0;
				teamLoses = 0;
				enemyLoses = 0;
				enemyWins = 0;
				Teams.enemyNumber = enemyNum;
				Teams.enemyName = Teams.tournName[enemyNum];
				Teams.enemyColour = Teams.tournColour[enemyNum];
				Teams.enemyTackle = Teams.tournTackle[enemyNum];
				Teams.enemyStrengthStat = Teams.tournStrengthStat[enemyNum];
				Teams.enemySpeed = Teams.tournSpeed[enemyNum];
				Teams.enemySpeedStat = Teams.tournSpeedStat[enemyNum];
				Teams.enemyKick = Teams.tournKick[enemyNum];
				Teams.enemyKickerStat = Teams.tournKickerStat[enemyNum];
				
				if (Teams.enemyName == "ENG"){
					scoreColorEnemy = colorToHex(new Color32 (204,204,204,255));
				}else{
					scoreColorEnemy = colorToHex(Teams.enemyColour);
				}

				// Zeroes the table stats for team indices 0 through 18 before a new tournament.
				for (int i = 0; i < 19; i ++){
					Teams.tourn6Wins[i] = 0;
					Teams.tourn6Losses[i] = 0;
					Teams.tourn6Draws[i] = 0;
					Teams.tourn6Diff[i] = 0;
					Teams.tourn6Score[i] = 0;
				}
			}else if (isRC){
				matchNumber = 0;
				tournPath.Clear();
				// RC holds the four sides 10, 0, 5 and 11. The player's three opponents are
				// shuffled in place, and any other teamNum leaves tournPath empty.
				if (teamNum == 10){
					tournPath.Add(0);
					tournPath.Add(5);
					tournPath.Add(11);
					ShuffleArray(tournPath);
				}else if (teamNum == 0){
					tournPath.Add(10);
					tournPath.Add(5);
					tournPath.Add(11);
					ShuffleArray(tournPath);
				}else if (teamNum == 5){
					tournPath.Add(0);
					tournPath.Add(10);
					tournPath.Add(11);
					ShuffleArray(tournPath);
				}else if (teamNum == 11){
					tournPath.Add(0);
					tournPath.Add(5);
					tournPath.Add(10);
					ShuffleArray(tournPath);
				}

				tourn6All.Clear();
				tourn6All.Add(10);
				tourn6All.Add(0);
				tourn6All.Add(5);
				tourn6All.Add(11);

				teamWins = 0;
				teamLoses = 0;
				enemyLoses = 0;
				enemyWins = 0;
				// Here the first opponent is read from tournPath[0] without being removed, unlike
				// the other two modes.
				enemyNum = tournPath[0];
				Teams.enemyNumber = enemyNum;
				Teams.enemyName = Teams.tournName[enemyNum];
				Teams.enemyColour = Teams.tournColour[enemyNum];
				Teams.enemyTackle = Teams.tournTackle[enemyNum];
				Teams.enemyStrengthStat = Teams.tournStrengthStat[enemyNum];
				Teams.enemySpeed = Teams.tournSpeed[enemyNum];
				Teams.enemySpeedStat = Teams.tournSpeedStat[enemyNum];
				Teams.enemyKick = Teams.tournKick[enemyNum];
				Teams.enemyKickerStat = Teams.tournKickerStat[enemyNum];

				if (Teams.enemyName == "ENG"){
					scoreColorEnemy = colorToHex(new Color32 (204,204,204,255));
				}else{
					scoreColorEnemy = colorToHex(Teams.enemyColour);
				}
				
				for (int i = 0; i < 19; i ++){
					Teams.tourn6Wins[i] = 0;
					Teams.tourn6Losses[i] = 0;
					Teams.tourn6Draws[i] = 0;
					Teams.tourn6Diff[i] = 0;
					Teams.tourn6Score[i] = 0;
				}
			}
		}

		//Write Enemy info on back
		if (isEnemy || is6Enemy || isRCEnemy){
			Teams.enemyNumber = enemyNum;
			Teams.enemyName = Teams.tournName[enemyNum];
			Teams.enemyColour = Teams.tournColour[enemyNum];
			Teams.enemyTackle = Teams.tournTackle[enemyNum];
			Teams.enemyStrengthStat = Teams.tournStrengthStat[enemyNum];
			Teams.enemySpeed = Teams.tournSpeed[enemyNum];
			Teams.enemySpeedStat = Teams.tournSpeedStat[enemyNum];
			Teams.enemyKick = Teams.tournKick[enemyNum];
			Teams.enemyKickerStat = Teams.tournKickerStat[enemyNum];
			
			if (Teams.enemyName == "ENG"){
				scoreColorEnemy = colorToHex(new Color32 (204,204,204,255));
			}else{
				scoreColorEnemy = colorToHex(Teams.enemyColour);
			}
		}

		TeamColours ();

		// The markers are cleared so a later MenuBack does not re-apply this pick. isMenu2 makes a
		// reload open on the preview panel 9.
		isTeam = false;
		isEnemy = false;
		is6Team = false;
		is6Enemy = false;
		isRCTeam = false;
		isRCEnemy = false;
		isMenu2 = true;
	}

	string colorToHex(Color32 color){
		// Pure white becomes grey 204, so white text stays visible. Alpha is ignored.
		if (color.r == 255 && color.g == 255 && color.b == 255 ){
			color = new Color32 (204,204,204,255);
		}
		// "X2" gives two upper-case hex digits per channel. For example, (204,204,204) becomes
		// "CCCCCC".
		string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
		return hex;
	}

	void ShuffleArray (List<int> arr){ 
		// Fisher–Yates shuffle in place. Range(0, i+1) returns an index from 0 to i, so each
		// element may stay where it is.
		for (int i = arr.Count - 1; i > 0; i--) { 
			int rand = UnityEngine.Random.Range(0, i + 1); 
			int tmp = arr[i]; 
			arr[i] = arr[rand]; 
			arr[rand] = tmp; 
		} 
	} 

	IEnumerator OpenFacebookPage(){
		// Sets isLooking for the duration, so FBClick ignores repeat taps.
		isLooking = true;
		// Only a pause from here on counts.
		leftApp = false;
		// Try to open the Facebook app.
		Application.OpenURL ("fb://page/000000000000000");
		
		// Wait for 1 second to see if the Facebook app is actually opened.
		// If this script was unable to open the Facebook app, then it would be still here when this timeout occurs.
		yield return new WaitForSeconds(1f);
		
		// Check if Facebook app has been opened or not.
		if (leftApp)
		{
			// The game did pause, so the app link worked. The flag is reset and no browser page is
			// opened.
			leftApp = false;
		}else{
			// Make a Browser Call to the Page!
			Application.OpenURL ("https://www.facebook.com/examplestudiopage");
		}
		// isLooking is cleared only after the one-second check, whichever way it went.
		isLooking = false;
	}

	/// <summary>
	/// Takes no pause flag, so it sets leftApp on every call. OpenFacebookPage reads it after its
	/// one-second wait.
	/// </summary>
	void OnApplicationPause(){
		leftApp = true;
	}
}
