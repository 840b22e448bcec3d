/*
 * Holds the game's team data in static fields, so other scripts can read it without a reference to
 * this component. Awake resets the record counters, sets the tier values and loads a default
 * player side and opponent. Start then fills parallel lists in which one index stands for one team
 * across name, colour, kick, speed, tackle and the matching stat labels, and it also fills zeroed
 * tourn6 record lists. Start reads the private tier fields, so it depends on Awake having run
 * first, which Unity ensures for the same object.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Teams: MonoBehaviour
{
	/// <summary>
	/// The team* fields describe the player's side and the enemy* fields the opponent. Each float
	/// is paired with a label string that is set separately, so the two must be changed together.
	/// </summary>
	public static string teamName;
	public static int teamNumber;
	public static float teamKick;
	public static float teamSpeed;
	public static float teamTackle;
	public static string teamStrengthStat;
	public static string teamSpeedStat;
	public static string teamKickerStat;
	public static Color32 teamColour;
	public static string enemyName;
	public static int enemyNumber;
	public static float enemyKick;
	public static float enemySpeed;
	public static float enemyTackle;
	public static string enemyStrengthStat;
	public static string enemySpeedStat;
	public static string enemyKickerStat;
	public static Color32 enemyColour;

	/// <summary>
	/// These lists are parallel: the order of the Add calls in Start sets the index. Index 0 is AUS
	/// in tournName, its colour in tournColour and its stats in the other lists. Inserting or
	/// reordering a team in one list shifts every later team unless all the lists are changed the
	/// same way.
	/// </summary>
	public static List<string> tournName = new List<string>();
	public static List<Color32> tournColour = new List<Color32>();
	public static List<float> tournKick = new List<float>();
	public static List<float> tournSpeed = new List<float>();
	public static List<float> tournTackle = new List<float>();
	public static List<string> tournStrengthStat = new List<string>();
	public static List<string> tournSpeedStat = new List<string>();
	public static List<string> tournKickerStat = new List<string>();

	/// <summary>
	/// These are per-index record counters for tourn6. Start fills each one with 20 zeros, covering
	/// indices 0 to 19.
	/// </summary>
	public static List<int> tourn6Wins = new List<int>();
	public static List<int> tourn6Losses = new List<int>();
	public static List<int> tourn6Draws = new List<int>();
	public static List<int> tourn6Diff = new List<int>();
	public static List<int> tourn6Score = new List<int>();

	/// <summary>
	/// These tier multipliers are used only when Start fills the stat lists; the middle tier is the
	/// literal 1f.
	/// </summary>
	private float highSpeed;
	private float highStrength;
	/// <summary>
	/// The kick scale runs the other way from the others: highKick 0.8 pairs with Kicker 3, and
	/// lowKick 1.2 pairs with Kicker 1.
	/// </summary>
	private float highKick;
	private float lowSpeed;
	private float lowStrength;
	private float lowKick;

	/// <summary>
	/// Both counters are reset to zero whenever a Teams component runs Awake.
	/// </summary>
	public static int lionsWins;
	public static int lionsLosses;

	void Awake()
	{
		lionsWins = 0;
		lionsLosses = 0;
		highSpeed = 1.1f;
		highStrength = 1.2f;
		highKick = 0.8f;
		lowSpeed = 0.85f;
		lowStrength = 0.8f;
		lowKick = 1.2f;
		
		// The default player side matches index 10 (NZL): it has the same colour, teamNumber 10
		// and the top tier for all three stats. The floats here are literals rather than the tier
		// fields, so editing highSpeed or the other tier fields leaves these defaults unchanged.
		teamName = "NZL";
		teamNumber = 10;
		teamColour = new Color32(50, 50, 50, 0);
		teamStrengthStat = "Strength 3";
		teamSpeedStat = "Speed 3";
		teamKickerStat = "Kicker 3";
		teamKick = 0.8f; 
		teamSpeed = 1.1f;
		teamTackle = 1.2f;
		
		// The default opponent's name, stats and colour match index 7 (JPN), and enemyNumber is 7.
		enemyName = "JPN";
		enemyNumber = 7;
		enemyColour = new Color32(227, 25, 121, 0);
		enemyStrengthStat = "Strength 1";
		enemySpeedStat = "Speed 2";
		enemyKickerStat = "Kicker 1";
		enemyKick = 1.2f; 
		enemySpeed = 1f;
		enemyTackle = 0.8f;
	}

	void Start()
	{
		// Each record list gets 20 zero entries before any result is stored, so indices 0 to 19
		// can be read or incremented straight away.
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);
		tourn6Wins.Add (0);

		
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);
		tourn6Losses.Add (0);



		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);
		tourn6Draws.Add (0);


		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);
		tourn6Diff.Add (0);


		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);
		tourn6Score.Add (0);



			// There are 21 names, at indices 0 to 20.
			tournName.Add ("AUS");
			tournName.Add ("ENG");
			tournName.Add ("WAL");
			tournName.Add ("FJI");
			tournName.Add ("URU");
			tournName.Add ("RSA");
			tournName.Add ("SAM");
			tournName.Add ("JPN");
			tournName.Add ("SCO");
			tournName.Add ("USA");
			tournName.Add ("NZL");
			tournName.Add ("ARG");
			tournName.Add ("TGA");
			tournName.Add ("GEO");
			tournName.Add ("NAM");
			tournName.Add ("FRA");
			tournName.Add ("IRE");
			tournName.Add ("ITA");
			tournName.Add ("CAN");
			tournName.Add ("ROM");
			tournName.Add ("B&I");
			
			
			// The colours follow the same order as tournName, and every one has alpha 0, like the
			// two defaults in Awake. Index 2 (WAL) and index 20 (B&I) share the same colour value.
			tournColour.Add (new Color32(194, 216, 55, 0));
			tournColour.Add (new Color32(255, 255, 255, 0));
			tournColour.Add (new Color32(234, 28, 28, 0));
			tournColour.Add (new Color32(129, 129, 129, 0));
			tournColour.Add (new Color32(14, 146, 130, 0));
			tournColour.Add (new Color32(16, 92, 44, 0));
			tournColour.Add (new Color32(68, 18, 154, 0));
			tournColour.Add (new Color32(227, 25, 121, 0));
			tournColour.Add (new Color32(19, 57, 148, 0));
			tournColour.Add (new Color32(0, 35, 204, 0));
			tournColour.Add (new Color32(50, 50, 50, 0));
			tournColour.Add (new Color32(67, 187, 227, 0));
			tournColour.Add (new Color32(167, 13, 55, 0));
			tournColour.Add (new Color32(225, 127, 3, 0));
			tournColour.Add (new Color32(60, 142, 122, 0));
			tournColour.Add (new Color32(23, 95, 236, 0));
			tournColour.Add (new Color32(67, 221, 35, 0));
			tournColour.Add (new Color32(35, 164, 240, 0));
			tournColour.Add (new Color32(109, 30, 51, 0));
			tournColour.Add (new Color32(230, 232, 32, 0));
			tournColour.Add (new Color32(234, 28, 28, 0));

			
			// Each team gets one block of six Adds, in tournName order. For example, index 0 (AUS)
			// has tackle 1.2 and speed 1.1, giving Strength 3 and Speed 3, and kick 1f, giving
			// Kicker 2. The labels map by tier: tackle 1.2/1/0.8 gives Strength 3/2/1, speed
			// 1.1/1/0.85 gives Speed 3/2/1, and kick 0.8/1/1.2 gives Kicker 3/2/1.
			tournTackle.Add (highStrength);
			tournStrengthStat.Add ("Strength 3");
			tournSpeed.Add (highSpeed);
			tournSpeedStat.Add ("Speed 3");
			tournKick.Add (1f);
			tournKickerStat.Add ("Kicker 2");
			
			tournTackle.Add (highStrength);
			tournStrengthStat.Add ("Strength 3");
			tournSpeed.Add (highSpeed);
			tournSpeedStat.Add ("Speed 3");
			tournKick.Add (highKick);
			tournKickerStat.Add ("Kicker 3");
			
			tournTackle.Add (1f);
			tournStrengthStat.Add ("Strength 2");
			tournSpeed.Add (highSpeed);
			tournSpeedStat.Add ("Speed 3");
			tournKick.Add (1f);
			tournKickerStat.Add ("Kicker 2");
			
			tournTackle.Add (1f);
			tournStrengthStat.Add ("Strength 2");
			tournSpeed.Add (1f);
			tournSpeedStat.Add ("Speed 2");
			tournKick.Add (1f);
			tournKickerStat.Add ("Kicker 2");
			
			// Index 4 (URU) takes the lowest tier on all three stats.
			tournTackle.Add (lowStrength);
			tournStrengthStat.Add ("Strength 1");
			tournSpeed.Add (lowSpeed);
			tournSpeedStat.Add ("Speed 1");
			tournKick.Add (lowKick);
			tournKickerStat.Add ("Kicker 1");
			
			tournTackle.Add (1f);
			tournStrengthStat.Add ("Strength 2");
			tournSpeed.Add (highSpeed);
			tournSpeedStat.Add ("Speed 3");
			tournKick.Add (1f);
			tournKickerStat.Add ("Kicker 2");
			
			tournTackle.Add (1f);
			tournStrengthStat.Add ("Strength 2");
			tournSpeed.Add (1f);
			tournSpeedStat.Add ("Speed 2");
			tournKick.Add (lowKick);
			tournKickerStat.Add ("Kicker 1");
			
			tournTackle.Add (lowStrength);
			tournStrengthStat.Add ("Strength 1");
			tournSpeed.Add (1f);
			tournSpeedStat.Add ("Speed 2");
			tournKick.Add (lowKick);
			tournKickerStat.Add ("Kicker 1");
			
			tournTackle.Add (1f);
			tournStrengthStat.Add ("Strength 2");
			tournSpeed.Add (1f);
			tournSpeedStat.Add ("Speed 2");
			tournKick.Add (1f);
			tournKickerStat.Add ("Kicker 2");
			
			tournTackle.Add (lowStrength);
			tournStrengthStat.Add ("Strength 1");
			tournSpeed.Add (1f);
			tournSpeedStat.Add ("Speed 2");
			tournKick.Add (lowKick);
			tournKickerStat.Add ("Kicker 1");
			
			// Index 10 (NZL) takes the top tier on all three stats, matching the player default
			// set in Awake.
			tournTackle.Add (highStrength);
			tournStrengthStat.Add ("Strength 3");
			tournSpeed.Add (highSpeed);
			tournSpeedStat.Add ("Speed 3");
			tournKick.Add (highKick);
			tournKickerStat.Add ("Kicker 3");
			
			tournTackle.Add (1f);
			tournStrengthStat.Add ("Strength 2");
			tournSpeed.Add (1f);
			tournSpeedStat.Add ("Speed 2");
			tournKick.Add (1f);
			tournKickerStat.Add ("Kicker 2");
			
			tournTackle.Add (1f);
			tournStrengthStat.Add ("Strength 2");
			tournSpeed.Add (1f);
			tournSpeedStat.Add ("Speed 2");
			tournKick.Add (lowKick);
			tournKickerStat.Add ("Kicker 1");
			
			tournTackle.Add (1f);
			tournStrengthStat.Add ("Strength 2");
			tournSpeed.Add (1f);
			tournSpeedStat.Add ("Speed 2");
			tournKick.Add (lowKick);
			tournKickerStat.Add ("Kicker 1");
			
			tournTackle.Add (lowStrength);
			tournStrengthStat.Add ("Strength 1");
			tournSpeed.Add (lowSpeed);
			tournSpeedStat.Add ("Speed 1");
			tournKick.Add (lowKick);
			tournKickerStat.Add ("Kicker 1");
			
			tournTackle.Add (highStrength);
			tournStrengthStat.Add ("Strength 3");
			tournSpeed.Add (1f);
			tournSpeedStat.Add ("Speed 2");
			tournKick.Add (lowKick);
			tournKickerStat.Add ("Kicker 1");
			
			tournTackle.Add (1f);
			tournStrengthStat.Add ("Strength 2");
			tournSpeed.Add (highSpeed);
			tournSpeedStat.Add ("Speed 3");
			tournKick.Add (highKick);
			tournKickerStat.Add ("Kicker 3");
			
			tournTackle.Add (1f);
			tournStrengthStat.Add ("Strength 2");
			tournSpeed.Add (lowSpeed);
			tournSpeedStat.Add ("Speed 1");
			tournKick.Add (lowKick);
			tournKickerStat.Add ("Kicker 1");
			
			tournTackle.Add (lowStrength);
			tournStrengthStat.Add ("Strength 1");
			tournSpeed.Add (lowSpeed);
			tournSpeedStat.Add ("Speed 1");
			tournKick.Add (lowKick);
			tournKickerStat.Add ("Kicker 1");
			
			tournTackle.Add (lowStrength);
			tournStrengthStat.Add ("Strength 1");
			tournSpeed.Add (lowSpeed);
			tournSpeedStat.Add ("Speed 1");
			tournKick.Add (lowKick);
			tournKickerStat.Add ("Kicker 1");
			
			// Index 20 (B&I) is the last of the 21 blocks, and it also takes the top tier on all
			// three stats.
			tournTackle.Add (highStrength);
			tournStrengthStat.Add ("Strength 3");
			tournSpeed.Add (highSpeed);
			tournSpeedStat.Add ("Speed 3");
			tournKick.Add (highKick);
			tournKickerStat.Add ("Kicker 3");
			
	}

}
