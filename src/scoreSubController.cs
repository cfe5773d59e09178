/*
 * Keeps score for the running level and reports it to a save file and to online leaderboards.
 * Awake reads the stage and level numbers from the scene name into static fields. Update runs the
 * level countdown and can turn it into a loss. Once the win screen shows, LateUpdate merges this
 * run's three flags and bonus into the static tables, saves, and posts results. Start restores
 * message and rocket flags from the save file, and SaveGame writes them back together with the
 * score tables, which every instance shares and indexes by [stage, level].
 */
using System;

using Boo.Lang;
using UnityEngine;

/// <summary>
/// All score tables are static, so they outlive the level scene and can be read through the class
/// from anywhere.
/// </summary>
[System.Serializable]
public class scoreSubController : MonoBehaviour {

	//	Our score database
	public static bool[,,]	metaScores = new bool[7, 21, 3];
	/// <summary>
	/// Best combined bonus per [stage, level]. A value of 0 means no score is recorded, which
	/// LateUpdate uses to tell a first clear from a new high score.
	/// </summary>
	public static int[,]	totalScores = new int[7, 21];
	/// <summary>
	/// Set for a [stage, level] when its win is recorded, and cleared only by ResetScore.
	/// </summary>
	public static bool[,]	levelsComplete = new bool[7, 21];

	/// <summary>
	/// The three flags earned in the current run. Awake clears them, and LateUpdate copies the set
	/// ones into metaScores.
	/// </summary>
	public static bool[] curMetaScore = new bool[3];
	
	/// <summary>
	/// stageStringPointer ends up as the number of stage digits in the scene name. defaultMetaBonus
	/// is the points for each set flag when levelMetaBonus is not positive.
	/// </summary>
	public static int	stageStringPointer; 	public static int 		defaultMetaBonus = 5000;
	/// <summary>
	/// defaultTimeBonus is the points per remaining second when levelTimeBonus is not positive.
	/// </summary>
	public static int	curStage; 				public static int 		defaultTimeBonus = 500;
	
	/// <summary>
	/// levelStringPointer is the index where the level digits start. defaultLevelTime is the
	/// countdown in seconds when levelTime is not positive.
	/// </summary>
	public static int	levelStringPointer; 	public static int 		defaultLevelTime = 60;
	public static int	curLevel;

	public static int	totalTargetsAquired;

	/// <summary>
	/// Per-scene overrides. Zero or a negative value falls back to the static defaults.
	/// </summary>
	public int	levelMetaBonus;
	public int	levelTimeBonus;
	public int levelTime;
	
	/// <summary>
	/// Cleared only in Awake, so each scene instance records at most one win.
	/// </summary>
	private bool			saving = false;
	/// <summary>
	/// Seconds left. Update stops subtracting only once this is negative, so it can end up one
	/// frame's delta below zero.
	/// </summary>
	private double			curTimeCountdown;
	
	private messageController messageScript;
			
	/// <summary>
	/// This is an instance field, so the file load in Start runs once per component.
	/// </summary>
	private bool	firstLoad = true;
	
	/// <summary>
	/// Set when a win beats a non-zero earlier score. The two online report methods read it.
	/// </summary>
	private bool	newHighScore = false;

	public void Awake ()
	{
		// The scene name is read as one leading character, then the stage digits, then "lvl", then
		// the level digits. For "s2lvl14", "lvl" sits at index 2, which gives a stage length of 1
		// and a level start of 5.
		stageStringPointer = Application.loadedLevelName.IndexOf("lvl") - 1;
		levelStringPointer = Application.loadedLevelName.IndexOf("lvl") + 3;

		// Substring's second argument is a length, so "s2lvl14" gives stage 2 and level 14. A name
		// without "lvl" makes Substring throw, and non-digits make int.Parse throw. Numbers above
		// 6 or 20 later fall outside the score arrays.
		curStage = int.Parse (Application.loadedLevelName.Substring (1, stageStringPointer));
		curLevel = int.Parse (Application.loadedLevelName.Substring (levelStringPointer));
		
		// curMetaScore is static, so flags from the previous scene would survive without this
		// reset.
		for (int i = 0; i < 3; i++)
			curMetaScore[i] = false;
		
		saving = false;
		
		newHighScore = false;
		
		// With levelTime left at 0, the countdown starts at defaultLevelTime, 60 seconds.
		if ( levelTime > 0 )
			curTimeCountdown = levelTime;
		else
			curTimeCountdown = defaultLevelTime;
	}



	public void Start ()
	{
		// Update and SaveGame use messageScript without a null check, so this lookup must find a
		// messageController.
		messageScript = (menuStates.thisMessageBox.GetComponent(typeof(messageController))) as messageController;
		
		if ( firstLoad ) {
			firstLoad = false;
			saveLoad theLoader = new saveLoad();
			
			// A null result leaves every message and rocket setting as it is.
			savedGameData retVal = theLoader.LoadFromFile(theLoader.defaultFilename);
			
			if ( retVal != null ) {
				// Each loop is bounded by the in-memory array length, so each saved array must be
				// at least that long.
				for ( int i = 0; i < messageScript.friendMessageSettings.Length; i++ )
					messageScript.friendMessageSettings[i].messageLayout[0].secondaryState = retVal.friendLock[i];
				
				for ( int i = 0; i < messageScript.tutorialMessageSettings.Length; i++ )
					messageScript.tutorialMessageSettings[i].messageLayout[0].secondaryState = retVal.tutorialMessage[i];
				
				for ( int i = 0; i < messageScript.textMessageSettings.Length; i++ )
					messageScript.textMessageSettings[i].messageLayout[0].secondaryState = retVal.textMessage[i];
				
				for ( int i = 0; i < messageScript.rocketMessageSettings.Length; i++ )
					messageScript.rocketMessageSettings[i].messageLayout[0].secondaryState = retVal.rocketMessage[i];
				
				for ( int i = 0; i < rocketSelectionMenu.rocketCollection.Length; i++ )
					rocketSelectionMenu.rocketCollection[i].isLocked = retVal.rocketLock[i];
					
				// These two calls run only after every flag has been restored, so the check reads
				// the loaded values.
				messageScript.EmptyOutLists ();
				messageScript.CheckForFlaggedMessages ();
			}
		}
	}
	
	public void Update ()
	{
		// The clock runs only while the state is play. Other game states use up no time.
		if ( gameStates.gameState == gameStates.player.play && curTimeCountdown >= 0 )
		{
			curTimeCountdown -= Time.deltaTime;
		}
		
		// The flag is cleared before saving, so one request produces one SaveGame call.
		if ( messageScript.saveGameNeeded ) {
			messageScript.saveGameNeeded = false;
			SaveGame ();
		}
		
		// A loss needs all four conditions: time is up, the character is grounded, no touch is
		// active, and cameraMain.totalCages is not zero. If any one fails, play continues past the
		// timer.
		if ( characterController.curAction == characterController.action.grounded && curTimeCountdown <= 0 && Input.touchCount == 0 && cameraMain.totalCages != 0 ) {
			gameStates.gameState = gameStates.player.lose;
		}
	}

	/// <summary>
	/// Unity runs LateUpdate after every Update in the frame, so a win state set during that frame
	/// is seen here.
	/// </summary>
	public void LateUpdate () {
		int i;
		
		// add scorekeeping
		if ( gameStates.gameState == gameStates.player.win && gameStates.showWinScreen ) {
			
			// Stops the level being rescored on every later frame while the win screen stays up.
			if ( saving ) {
				return;
			} else {
				saving = true;
			}
			
			levelsComplete[curStage, curLevel] = true;
			
			// Flags are only ever set here, never cleared, so a run that misses a flag keeps the
			// one stored earlier.
			for (int j = 0; j < 3; j++) {
				i = j;
				if ( curMetaScore[i] && !metaScores[curStage, curLevel, i]) {
					metaScores[curStage, curLevel, i] = curMetaScore[i];
				}
					
			}
			
			// Both bonuses are recomputed here. For example, two flags at 5000 plus 12.4 seconds
			// at 500 give 10000 + 6200 = 16200. That total is stored only if it beats the old
			// best.
			if ( (GetMetaBonus () + GetTimeBonus ()) > totalScores[curStage, curLevel] ) {
				// A first clear leaves newHighScore false, because the old value is 0.
				if ( totalScores[curStage, curLevel] > 0 )		// the level must already have been played
					newHighScore = true;
				totalScores[curStage, curLevel] = GetMetaBonus () + GetTimeBonus ();
			}
			
			// The file is written whether or not any online service is available.
			SaveGame ();
			
			// Each service is updated only if its checks pass, so one win can be reported to both.
			if ( GameCenterBinding.isGameCenterAvailable() && GameCenterBinding.isPlayerAuthenticated() )
				UpdateGameCenter ();

			if ( menuStates.openFeintController != null )
				if ( menuStates.openFeintController.IsUserLoggedIn () )
					UpdateOpenFeint ();
		}
	}
	
	/// <summary>
	/// Builds a savedGameData from the static score tables, the current rocket locks, and the first
	/// layout's secondaryState from each message list, then writes it to the default file. A failed
	/// write is only logged.
	/// </summary>
	public void SaveGame () {
		saveLoad theLoader = new saveLoad();
		savedGameData theData = new savedGameData();
		theData.metaScores = metaScores;
		theData.totalScores = totalScores;
		theData.levelsComplete = levelsComplete;
		
		int i;
		for ( i = 0; i < rocketSelectionMenu.rocketCollection.Length; i++ ) {
			theData.rocketLock[i] = rocketSelectionMenu.rocketCollection[i].isLocked;
			// This changes only the saved copy. The in-memory rocket keeps its isLocked value.
			theData.rocketLock[4] = false;	// eagle should always be accessible
		}
		
		for ( i = 0; i < messageScript.friendMessageSettings.Length; i++ )
			theData.friendLock[i] = messageScript.friendMessageSettings[i].messageLayout[0].secondaryState;
		
		for ( i = 0; i < messageScript.tutorialMessageSettings.Length; i++ )
			theData.tutorialMessage[i] = messageScript.tutorialMessageSettings[i].messageLayout[0].secondaryState;
		
		for ( i = 0; i < messageScript.textMessageSettings.Length; i++ )
			theData.textMessage[i] = messageScript.textMessageSettings[i].messageLayout[0].secondaryState;
		
		for ( i = 0; i < messageScript.rocketMessageSettings.Length; i++ )
			theData.rocketMessage[i] = messageScript.rocketMessageSettings[i].messageLayout[0].secondaryState;
		
		// SaveToFile signals failure by returning false, and the write is not retried.
		if ( !theLoader.SaveToFile(theData, theLoader.defaultFilename) )
			Debug.Log("Save failed.");
	}
	
	/// <summary>
	/// Adds one bonus for each set flag of this run, using levelMetaBonus if positive and 5000
	/// otherwise. All three flags with levelMetaBonus 2000 give 6000. Outside the win state it
	/// returns 0.
	/// </summary>
	public int GetMetaBonus () {
		int curBonus = 0;
		if ( gameStates.gameState == gameStates.player.win ) {
			for ( int i = 0; i < 3; i++ )
				if ( curMetaScore[i] )
					if ( levelMetaBonus > 0 )
						curBonus += levelMetaBonus;
					else
						curBonus += defaultMetaBonus;
		}
		return curBonus;
	}
	
	/// <summary>
	/// Multiplies seconds left by the per-second rate and truncates, so 3.75 s × 500 = 1875.
	/// Returns 0 unless the state is win and time remains.
	/// </summary>
	public int GetTimeBonus () {
		int totalBonus = 0;
		if ( gameStates.gameState == gameStates.player.win && curTimeCountdown > 0 )
			if ( levelTimeBonus > 0 )
				totalBonus = (int)(curTimeCountdown * levelTimeBonus);
			else
				totalBonus = (int)(curTimeCountdown * defaultTimeBonus);
		return totalBonus;
	}          
	
	/// <summary>
	/// Read after a win, this already includes the current run if it beat the old best.
	/// </summary>
	public int GetHighscore () {
		return totalScores[curStage, curLevel];
	}          
	
	/// <summary>
	/// Clears every stage's flags, scores and completion marks in memory. Then it writes a save
	/// with every message flag true and every rocket locked except indices 0 and 4. The rocket and
	/// message settings held in memory are left unchanged.
	/// </summary>
	public static void ResetScore () {
		for ( int i = 0; i < metaScores.GetLength(0); i++ )
			for ( int j = 0; j < metaScores.GetLength(1); j++ )
				for ( int k = 0;  k < metaScores.GetLength(2); k++ )
					metaScores[i, j, k] = false;
				
		for ( int i = 0; i < totalScores.GetLength(0); i++ )
			for ( int j = 0; j < totalScores.GetLength(1); j++ ) {
				totalScores[i, j] = 0;
				levelsComplete[i, j] = false;
			}
		
		saveLoad theLoader = new saveLoad();
		savedGameData theData = new savedGameData();
		theData.metaScores = metaScores;
		theData.totalScores = totalScores;
		theData.levelsComplete = levelsComplete;
		
		// Loop bounds here come from savedGameData's own arrays, whereas SaveGame uses the
		// in-memory settings.
		for ( int i = 0; i < theData.friendLock.GetLength(0); i++ )
			theData.friendLock[i] = true;

		for ( int i = 0; i < theData.rocketLock.GetLength(0); i++ )
			theData.rocketLock[i] = true;

		// nudge to default condition
		theData.rocketLock[0] = false;
		theData.rocketLock[4] = false;

		for ( int i = 0; i < theData.tutorialMessage.GetLength(0); i++ )
			theData.tutorialMessage[i] = true;

		for ( int i = 0; i < theData.textMessage.GetLength(0); i++ )
			theData.textMessage[i] = true;

		for ( int i = 0; i < theData.rocketMessage.GetLength(0); i++ )
			theData.rocketMessage[i] = true;

		if ( !theLoader.SaveToFile(theData, theLoader.defaultFilename) )
			Debug.Log("Save failed.");
	}

	/// <summary>
	/// Posts the sum of every stored level score as the overall total. For the current stage it
	/// then posts the flag-count achievement, any achievements tied to this level, and the stage's
	/// total. A stage outside 1 to 4 posts only the overall score.
	/// </summary>
	public void UpdateGameCenter () {
		Hash 	leaderboardIds;
		Hash	achievementIds;

		// All four id tables are built on every call. Each pair shares its keys, and only the id
		// values differ.
		Hash	iPhoneGlobalCenterStates 	= 
			new Hash {
			{"total", "rw_high_1027457"},
			{"stage1", "stage1_high_1027417"},
			{"stage2", "stage2_high_1027427"},
			{"stage3", "stage3_high_1027437"},
			{"stage4", "stage4_high_1027447"}
		};	
		Hash	iPhoneFreeCenterStates 		=
			new Hash {
			{"total", "rw_high_1015137"},
			{"stage1", "stage1_high_1015097"},
			{"stage2", "stage2_high_1015107"},
			{"stage3", "stage3_high_1015117"},
			{"stage4", "stage4_high_1015127"} 
		};
		Hash	gameGlobalAchieveStates 	= 
			new Hash {
			{"3piece1", "3piece1_1439982"},
			{"unlock2", "unlock2_1439992"},
			{"3piece2", "3piece2_1440002"},
			{"unlock3", "unlock3_1440012"},
			{"3piece3", "3piece3_1440022"},
			{"unlock4", "unlock4_1440032"},
			{"3piece4", "3piece4_1440042"},
			{"raccoon", "raccoon_1440072"},
			{"tabbycat", "tabbycat_1440102"},
			{"bear", "bear_1440142"},
			{"otter", "otter_1440162"},
			{"possum", "possum_1440192"},
			{"lynx", "lynx_1440222"},
			{"warthog", "warthog_1440242"},
			{"horse", "horse_1440272"},
			{"squirrel", "squirrel_1440282"},
			{"sheep", "sheep_1440292"},
			{"raccoonhelp", "raccoon_1440312"},
			{"frog", "frog_1440332"},
			{"parachute", "parachute_1440502"},
			{"gyro", "gyro_1440512"},
			{"dart", "dart_1440522"},
			{"newhighscore", "newhighscore_1440422"}
		};
		Hash	gameFreeAchieveStates 		= 
			new Hash {
			{"3piece1", "3piece1_1410102"},
			{"unlock2", "unlock2_1410112"},
			{"3piece2", "3piece2_1410132"},
			{"unlock3", "unlock3_1410142"},
			{"3piece3", "3piece3_1410162"},
			{"unlock4", "unlock4_1410172"},
			{"3piece4", "3piece4_1410192"},
			{"raccoon", "raccoon_1441382"},
			{"tabbycat", "tabbycat_1441402"},
			{"bear", "bear_1441412"},
			{"otter", "otter_1441432"},
			{"possum", "possum_1441452"},
			{"lynx", "lynx_1441472"},
			{"warthog", "warthog_1410212"},
			{"horse", "horse_1410222"},
			{"squirrel", "squirrel_1410232"},
			{"sheep", "sheep_1410242"},
			{"raccoonhelp", "raccoon_1410252"},
			{"frog", "frog_1410262"},
			{"parachute", "parachute_1441502"},
			{"gyro", "gyro_1441522"},
			{"dart", "dart_1441532"},
			{"newhighscore", "newhighscore_1410342"}
		};
		
		print ("In Game center");
		// menuStates.freeGame decides which pair of id tables is used.
		if ( menuStates.freeGame ) {
			leaderboardIds = iPhoneGlobalCenterStates;
			achievementIds = gameGlobalAchieveStates;
		} else {
			leaderboardIds = iPhoneFreeCenterStates;
			achievementIds = gameFreeAchieveStates;
		}

		// The sum runs over all 7 × 21 stored scores, in a long accumulator.
		long score = 0;
		for ( int i = 0; i < totalScores.GetLength(0); i++ )
			for ( int j = 0; j < totalScores.GetLength(1); j++ )
				score += totalScores[i, j];

		GameCenterBinding.reportScore (score, (string)leaderboardIds["total"]);

		if ( newHighScore ) {
			GameCenterBinding.reportAchievement((string)achievementIds["newhighscore"], 100.0f);
		}

		score = 0;
		if ( curStage == 1 ) {
			// Percent is the stage's stored flag count over 48, so 24 flags report 50. The
			// division is done in double, so counts below 48 are not rounded down to zero.
			GameCenterBinding.reportAchievement((string)achievementIds["3piece1"], (float)(ChickenCount (curStage) / 48.0 * 100.0));
			
			// Level achievements are posted at 100 percent on every win of that level, not only
			// the first one.
			if ( curLevel == 1 ) {
				GameCenterBinding.reportAchievement((string)achievementIds["raccoon"], 100.0f);
			}
			if ( curLevel == 9 ) {
				GameCenterBinding.reportAchievement((string)achievementIds["tabbycat"], 100.0f);
			}
			if ( curLevel == 10 ) {
				GameCenterBinding.reportAchievement((string)achievementIds["sheep"], 100.0f);
			}
			if ( curLevel == 16 ) {
				GameCenterBinding.reportAchievement((string)achievementIds["warthog"], 100.0f);
			}
			if ( curLevel == 16 && menuStates.fullGame) {
				GameCenterBinding.reportAchievement((string)achievementIds["unlock2"], 100.0f);
			}
			
			// Adds up the 21 level bests of this stage.
			score = TotalStageScore (curStage);
			GameCenterBinding.reportScore(score, (string)leaderboardIds["stage1"]);
		} else if ( curStage == 2 ) {
			GameCenterBinding.reportAchievement((string)achievementIds["3piece2"], (float)(ChickenCount (curStage) / 48.0 * 100.0));
			
			if ( curLevel == 1 ) {
				GameCenterBinding.reportAchievement((string)achievementIds["bear"], 100.0f);
			}
			if ( curLevel == 5 ) {
				GameCenterBinding.reportAchievement((string)achievementIds["horse"], 100.0f);
			}
			if ( curLevel == 8 ) {
				GameCenterBinding.reportAchievement((string)achievementIds["squirrel"], 100.0f);
			}
			if ( curLevel == 9 ) {
				GameCenterBinding.reportAchievement((string)achievementIds["otter"], 100.0f);
			}
			if ( curLevel == 16 ) {
				GameCenterBinding.reportAchievement((string)achievementIds["unlock3"], 100.0f);
			}

			score = TotalStageScore (curStage);
			GameCenterBinding.reportScore(score, (string)leaderboardIds["stage2"]);
			
		} else if ( curStage == 3 ) {
			GameCenterBinding.reportAchievement((string)achievementIds["3piece3"], (float)(ChickenCount (curStage) / 48.0 * 100.0));

			if ( curLevel == 1 ) {
				GameCenterBinding.reportAchievement((string)achievementIds["possum"], 100.0f);
			}
			if ( curLevel == 16 ) {
				GameCenterBinding.reportAchievement((string)achievementIds["unlock4"], 100.0f);
			}
			
			score = TotalStageScore (curStage);
			GameCenterBinding.reportScore(score, (string)leaderboardIds["stage3"]);
			
		} else if ( curStage == 4 ) {
			GameCenterBinding.reportAchievement((string)achievementIds["3piece4"], (float)(ChickenCount (curStage) / 48.0 * 100.0));

			if ( curLevel == 1 ) {
				GameCenterBinding.reportAchievement((string)achievementIds["lynx"], 100.0f);
			}
			if ( curLevel == 5 ) {
				GameCenterBinding.reportAchievement((string)achievementIds["frog"], 100.0f);
			}
			if ( curLevel == 14 ) {
				GameCenterBinding.reportAchievement((string)achievementIds["raccoonhelp"], 100.0f);
			}
			
			score = TotalStageScore (curStage);
			GameCenterBinding.reportScore(score, (string)leaderboardIds["stage4"]);
		}
	}

	/// <summary>
	/// Follows the same stage and level rules as UpdateGameCenter, but reports through
	/// OpenFeintController. Leaderboard ids are kept as strings and achievement ids as ints.
	/// </summary>
	public void UpdateOpenFeint () {
		
		Hash	openFeintGlobalCenterStates	= 
			new Hash {
				{"total", "1027457"},
				{"stage1", "1027417"},
				{"stage2", "1027427"},
				{"stage3", "1027437"},
				{"stage4", "1027447"}
			};	
		Hash	openFeintFreeCenterStates	=
			new Hash {
				{"total", "1015137"},
				{"stage1", "1015097"},
				{"stage2", "1015107"},
				{"stage3", "1015117"},
				{"stage4", "1015127"}
			};
		// The (int) unboxing below needs these values to stay int literals; boxing any other type
		// would make the cast throw InvalidCastException.
		Hash	openFeintGlobalAchieveStates	= 
			new Hash {
				{"3piece1", 1439982},
				{"unlock2", 1439992},
				{"3piece2", 1440002},
				{"unlock3", 1440012},
				{"3piece3", 1440022},
				{"unlock4", 1440032},
				{"3piece4", 1440042},
				{"raccoon", 1440072},
				{"tabbycat", 1440102},
				{"bear", 1440142},
				{"otter", 1440162},
				{"possum", 1440192},
				{"lynx", 1440222},
				{"warthog", 1440242},
				{"horse", 1440272},
				{"squirrel", 1440282},
				{"sheep", 1440292},
				{"raccoonhelp", 1440312},
				{"frog", 1440332},
				{"parachute", 1440502},
				{"gyro", 1440512},
				{"dart", 1440522},
				{"newhighscore", 1440422}
			};
		Hash	openFeintFreeAchieveStates		= 
			new Hash {
				{"3piece1", 1410102},
				{"unlock2", 1410112},
				{"3piece2", 1410132},
				{"unlock3", 1410142},
				{"3piece3", 1410162},
				{"unlock4", 1410172},
				{"3piece4", 1410192},
				{"raccoon", 1441382},
				{"tabbycat", 1441402},
				{"bear", 1441412},
				{"otter", 1441432},
				{"possum", 1441452},
				{"lynx", 1441472},
				{"warthog", 1410212},
				{"horse", 1410222},
				{"squirrel", 1410232},
				{"sheep", 1410242},
				{"raccoonhelp", 1410252},
				{"frog", 1410262},
				{"parachute", 1441502},
				{"gyro", 1441522},
				{"dart", 1441532},
				{"newhighscore", 1410342}
			};
		
		print ("In Open Feint");
		Hash leaderboardIds;
		Hash	achievementIds;
		if ( menuStates.freeGame ) {
			leaderboardIds = openFeintGlobalCenterStates;
			achievementIds = openFeintGlobalAchieveStates;
		} else {
			leaderboardIds = openFeintFreeCenterStates;
			achievementIds = openFeintFreeAchieveStates;
		}

		long score = 0;
		for ( int i = 0; i < totalScores.GetLength(0); i++ )
			for ( int j = 0; j < totalScores.GetLength(1); j++ )
				score += totalScores[i, j];
		
		// ReportScore takes an int here, so the long total is narrowed to int.
		int	tempScore = (int) score;
		OpenFeintController.ReportScore(tempScore, (string)leaderboardIds["total"]);
		
		if ( newHighScore ) {
			menuStates.openFeintController.UpdateAchievement((int)achievementIds["newhighscore"], 100.0f, true);
		}

		score = 0;
		if ( curStage == 1 ) {
			menuStates.openFeintController.UpdateAchievement((int)achievementIds["3piece1"], (float)(ChickenCount (curStage) / 48.0 * 100.0), true);
			
			if ( curLevel == 1 ) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["raccoon"], 100.0f, true);
			}
			if ( curLevel == 9 ) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["tabbycat"], 100.0f, true);
			}
			if ( curLevel == 10 ) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["sheep"], 100.0f, true);
			}
			if ( curLevel == 16 ) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["warthog"], 100.0f, true);
			}
			if ( curLevel == 16 && menuStates.fullGame) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["unlock2"], 100.0f, true);
			}
			
			score = TotalStageScore (curStage);
			tempScore = (int) score;
			OpenFeintController.ReportScore(tempScore, (string)leaderboardIds["stage1"]);
		} else if ( curStage == 2 ) {
			menuStates.openFeintController.UpdateAchievement((int)achievementIds["3piece2"], (float)(ChickenCount (curStage) / 48.0 * 100.0), true);
			
			if ( curLevel == 1 ) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["bear"], 100.0f, true);
			}
			if ( curLevel == 5 ) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["horse"], 100.0f, true);
			}
			if ( curLevel == 8 ) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["squirrel"], 100.0f, true);
			}
			if ( curLevel == 9 ) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["otter"], 100.0f, true);
			}
			if ( curLevel == 16 ) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["unlock3"], 100.0f, true);
			}
			
			score = TotalStageScore (curStage);
			tempScore = (int) score;
			OpenFeintController.ReportScore(tempScore, (string)leaderboardIds["stage2"]);
			
		} else if ( curStage == 3 ) {
			menuStates.openFeintController.UpdateAchievement((int)achievementIds["3piece3"], (float)(ChickenCount (curStage) / 48.0 * 100.0), true);
			
			if ( curLevel == 1 ) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["possum"], 100.0f, true);
			}
			if ( curLevel == 16 ) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["unlock4"], 100.0f, true);
			}
			
			score = TotalStageScore (curStage);
			tempScore = (int) score;
			OpenFeintController.ReportScore(tempScore, (string)leaderboardIds["stage3"]);
			
		} else if ( curStage == 4 ) {
			menuStates.openFeintController.UpdateAchievement((int)achievementIds["3piece4"], (float)(ChickenCount (curStage) / 48.0 * 100.0), true);
			
			if ( curLevel == 1 ) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["lynx"], 100.0f, true);
			}
			if ( curLevel == 5 ) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["frog"], 100.0f, true);
			}
			if ( curLevel == 14 ) {
				menuStates.openFeintController.UpdateAchievement((int)achievementIds["raccoonhelp"], 100.0f, true);
			}
			
			score = TotalStageScore (curStage);
			tempScore = (int) score;
			OpenFeintController.ReportScore(tempScore, (string)leaderboardIds["stage4"]);
		}
	}
	/// <summary>
	/// Counts the set flags of one stage across all 21 levels and 3 slots. The stage is used
	/// directly as the first index, so it must be between 0 and 6.
	/// </summary>
	public int ChickenCount ( int stage ) {
		int i, j, count = 0;
		for ( j = 0; j < metaScores.GetLength(1); j++ )
			for ( i = 0; i < metaScores.GetLength(2); i++ )
				if ( metaScores[stage, j, i] )
					count++;
		return count;
	}
	
	/// <summary>
	/// Adds up the best scores of every level in one stage. Levels never won add 0.
	/// </summary>
	public int TotalStageScore ( int stage ) {
		int j, score = 0;
		for ( j = 0; j < totalScores.GetLength(1); j++ )
			score += totalScores[stage, j];
		return score;
	}

}
