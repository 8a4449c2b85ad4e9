/*
 * Holds the game's state in static fields that every script shares, and moves that state to and
 * from a binary save file. Start loads the save through loadData and setValues, or seeds a new
 * game. SetNewGoals picks a round's goals from the level. OneSECTimer runs the round clock once a
 * second and ends the round, and SaveData writes the statics back to disk. playerData and mapSpots
 * are the on-disk shape, and PlayerDataBinder limits which types reading the file may produce.
 * GoalsPanel, MainMenuPanel and the other scripts read and change the same static fields directly.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;


/// <summary>
/// Serialized record stored in player.dgs. Each field mirrors a static in Globals with the same or
/// a p-prefixed name, copied in by SaveData and out by setValues.
/// </summary>
[System.Serializable]
public class playerData
{
	public int hScore;
	public string playerName;
	public int food;
	public int pick;
	public int coins;
	public int iron;
	public int coper;
	public int silver;
	public int gold;
	public int level;
	public int levelDes;
	public bool hasCompletedLevel;

	//Goals
	public bool G1Bool;
	/// <summary>
	/// G1 to G7 are goal slots stored as three values each: the Bool marks the slot active, Int is
	/// progress and Goal is the target.
	/// </summary>
	public int G1Int;
	public int G1Goal;
	public bool G2Bool;
	public int G2Int;
	public int G2Goal;
	public bool G3Bool;
	public int G3Int;
	public int G3Goal;
	public bool G4Bool;
	public int G4Int;
	public int G4Goal;
	public bool G5Bool;
	public int G5Int;
	public int G5Goal;
	public bool G6Bool;
	public int G6Int;
	public int G6Goal;
	public bool G7Bool;
	public int G7Int;
	public int G7Goal;
	
	//GameSettings
	public List<mapSpots> mapsPositions = new List<mapSpots>();
	public float pSoundFx;
	public bool pActiveSoundFX;
	public float pMusic = 1;
	public bool pActiveMusic;
	public bool pCameraAuto;
	public bool pCameraPhone;
	public bool pCameraMix;
	public bool HQ;
	public float CamPosZ;
}

/// <summary>
/// One visited map point, kept as its X and Z only.
/// </summary>
[System.Serializable]
public class mapSpots
{
	public float mapX;
	public float mapZ;
}

/// <summary>
/// Set on the formatter by loadData before reading. It resolves only playerData, mapSpots, a
/// mapSpots array and the generic List of mapSpots, and throws SerializationException for any other
/// type name, so a file naming another type fails to load.
/// </summary>
sealed class PlayerDataBinder : SerializationBinder
{
	public override System.Type BindToType (string assemblyName, string typeName)
	{
		if (typeName == typeof(playerData).FullName) {
			return typeof(playerData);
		}
		if (typeName == typeof(mapSpots).FullName) {
			return typeof(mapSpots);
		}
		if (typeName == typeof(mapSpots).FullName + "[]") {
			return typeof(mapSpots[]);
		}
		// The List's type name carries the element's assembly details after the comma, so only the
		// prefix up to the element's name is compared.
		if (typeName.StartsWith ("System.Collections.Generic.List`1[[" + typeof(mapSpots).FullName + ",")) {
			return typeof(List<mapSpots>);
		}
		throw new SerializationException ("Unexpected type in save data: " + typeName);
	}
}

public class Globals : MonoBehaviour {
	/// <summary>
	/// Filled by the sign-in callback in GooglePlayManager and saved as playerName.
	/// </summary>
	public static string userName;
	public string GPUId = "YOUR_UNITY_ADS_GAME_ID";
//-------------Player Data-------------//
	public static int hallOFWealth;
	public static int food;
	public static int pick;
	public static int coins;
	public static int iron;
	public static int coper;
	public static int silver;
	public static int gold;
	
	public static int level;
	/// <summary>
	/// setValues also writes -1 here after a completed level.
	/// </summary>
	public static int levelDesign = -1;
	
	/// <summary>
	/// Set by GoalsPanel once no goal slot is active. setValues uses it to choose between restoring
	/// goals and showing the map.
	/// </summary>
	public static bool hasCompletedLevel;
	
	//Goals
	public static bool G1Bool;
	/// <summary>
	/// Seven goal slots shared with GoalsPanel, which clears a slot's Bool once its Int reaches its
	/// Goal.
	/// </summary>
	public static int G1Int;
	public static int G1Goal;
	public static bool G2Bool;
	public static int G2Int; 
	public static int G2Goal;
	public static bool G3Bool;
	public static int G3Int;
	public static int G3Goal;
	public static bool G4Bool;
	public static int G4Int;
	public static int G4Goal;
	public static bool G5Bool;
	public static int G5Int;
	public static int G5Goal;
	public static bool G6Bool;
	public static int G6Int;
	public static int G6Goal;
	public static bool G7Bool;
	public static int G7Int;
	public static int G7Goal;
	
	//GameSettings
	//maps
	public static int xpGoal;
	public static int xp;
	/// <summary>
	/// Visited map points. setValues appends the loaded points, and SaveData writes the whole list.
	/// </summary>
	public static List<mapSpots> mapsPositions = new List<mapSpots>();
	//gamesettings page
	public static int GameTime;
	public static int Gamescore;
	public static int hScore;
	public static float SoundFx = 1;
	public static bool ActiveSoundFX = true;
	public static float Music = 1;
	public static bool ActiveMusic = true;
	/// <summary>
	/// True while a round runs. OneSECTimer counts only while it is set, and MainCameraControl
	/// switches the field of view on it.
	/// </summary>
	public static bool isPlaying;
	public static bool CameraAuto;
	public static bool CameraPhone;
	public static bool CameraMix;
	public static bool HQ;
	public static bool showAdd;
	/// <summary>
	/// Set only by GooglePlayManager.CheckConnection after a ping succeeds. Saving and leaderboard
	/// updates here run only when it is true.
	/// </summary>
	public static bool conectedToGP;
	public static float CamPosZ;
	public static bool FreezRotation;
	
	public GameObject instPnl;
	/// <summary>
	/// Total seconds played, raised on each counted tick and reported to the time leaderboard
	/// multiplied by 1000.
	/// </summary>
	public static int SumOfGameTime;
	
	public playerData LData = new playerData();
	/// <summary>
	/// Reused for every load and save. loadData sets its Binder before the first read.
	/// </summary>
	BinaryFormatter bFormater = new BinaryFormatter();
	/// <summary>
	/// Staging record that SaveData fills before writing it.
	/// </summary>
	public playerData SData = new playerData ();
	/// <summary>
	/// Set true in Start and cleared by the first counted second. A round that ends before any
	/// second was counted therefore skips the save and the end panel.
	/// </summary>
	public bool runFirst;
	public GameObject goalsPanel;
	public GameObject startPanel;
	
	
	/// <summary>
	/// Starts a round. It clears all seven slots, then picks the active slots and their targets
	/// from level through a chain of ranges where the first upper bound above level wins. For
	/// example, level 2 gives only G3 with 10 + 2 + ceil(0.2) = 13. Level 9 gives G3 = 10 + 9 + 1 =
	/// 20 and G1 = 19 * 9 = 171. Level 170 or more fills every slot, with G6 = 6 + 170 - 111 = 65.
	/// Afterwards the sliders are sized, the round is marked as playing and the instructions are
	/// shown.
	/// </summary>
	public void SetNewGoals(){
		//reset
		G1Bool = false;
		G2Bool = false;
		G3Bool = false;
		G4Bool = false;
		G5Bool = false;
		G6Bool = false;
		G7Bool = false;
		
		G1Goal= 0;
		G2Goal= 0;
		G3Goal= 0;
		G4Goal= 0;
		G5Goal= 0;
		G6Goal= 0;
		G7Goal= 0;
		G1Int= 0;
		G2Int= 0;
		G3Int= 0;
		G4Int= 0;
		G5Int= 0;
		G6Int= 0;
		G7Int= 0;
		//reset
		
		//escape 1
		if (level < 3) {
			// ceil(0.1 * level) rounds a tenth of the level up; level 25 adds 3.
			G3Goal = 10 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
		} else
		//escape 2
		if (level < 4) {
			G1Goal = 66 * level;
			G1Bool = true;
		} else
		//escape 3
		if (level < 5) {
			G2Goal = 123 + level;
			G2Bool = true;
		} else
		//escape 4
		if (level < 6) {
			G4Goal = level - 1;
			G4Bool = true;
		} else
		//escape 5
		if (level < 7) {
			G5Goal = level - 2;
			G5Bool = true;
		} else
		//escape 6
		if (level < 8) {
			G6Goal = level - 3;
			G6Bool = true;
		} else
		//escape 7
		if (level < 9) {
			G7Goal = level - 4;
			G7Bool = true;
		} else
		//escape 8
		if (level < 11) {
			G3Goal = 10 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
			G1Goal = 19 * level;
			G1Bool = true;
		} else
		//escape 9
		if (level < 13) {
			G2Goal = 123 + level;
			G2Bool = true;
			G4Goal = level - 5;
			G4Bool = true;
		} else
		//escape 10
		if (level < 15) {
			G5Goal = level - 7;
			G5Bool = true;
			G6Goal = level - 9;
			G6Bool = true;
		} else
		//escape 11
		if (level < 18) {
			G3Goal = 10 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
			G1Goal = 16 * level;
			G1Bool = true;
			G2Goal = 123 + level;
			G2Bool = true;
		} else
		//escape 12
		if (level < 21) {
			G4Goal = level - 12;
			G4Bool = true;
			G5Goal = level - 15;
			G5Bool = true;
			G6Goal = level - 17;
			G6Bool = true;
		} else
		//escape 13
		if (level < 25) {
			G3Goal = 10 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
			G1Goal = 13 * level;
			G1Bool = true;
			G2Goal = 123 + level;
			G2Bool = true;
			G4Goal = level - 1;
			G4Bool = true;
		} else
		//escape 14
		if (level < 30) {
			G3Goal = 10 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
			G1Goal = 10 * level;
			G1Bool = true;
			G2Goal = 123 + level;
			G2Bool = true;
			G4Goal = level - 3;
			G4Bool = true;
			G5Goal = level - 5;
			G5Bool = true;
		} else
		//escape 15
		if (level < 36) {
			G3Goal = 10 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
			G1Goal = 9 * level;
			G1Bool = true;
			G2Goal = 123 + level;
			G2Bool = true;
			G4Goal = level - 8;
			G4Bool = true;
			G5Goal = level - 11;
			G5Bool = true;
			G6Goal = level - 14;
			G6Bool = true;
		} else
		//escape 16
		if (level < 43) {
			G3Goal = 10 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
			G1Goal = 8 * level;
			G1Bool = true;
			G2Goal = 123 + level;
			G2Bool = true;
			G4Goal = level - 18;
			G4Bool = true;
			G5Goal = level - 22;
			G5Bool = true;
			G6Goal = level - 26;
			G6Bool = true;
			G7Goal = level - 30;
			G7Bool = true;
		} else
		//escape 17
		if (level < 54) {
			G3Goal = 10 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
		} else
		//escape 18
		if (level < 66) {
			G3Goal = 20 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
			G1Goal = 7 * level;
			G1Bool = true;
		} else
		//escape 19
		if (level < 79) {
			G3Goal = 30 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
			G1Goal = 6 * level;
			G1Bool = true;
			G2Goal = 123 + level;
			G2Bool = true;
		} else
		//escape 20
		if (level < 93) {
			G3Goal = 40 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
			G1Goal = 5 * level;
			G1Bool = true;
			G2Goal = 234 + level;
			G2Bool = true;
			G4Goal = level - 31;
			G4Bool = true;
		} else
		//escape 21
		if (level < 108) {
			G3Goal = 55 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
			G1Goal = 4 * level;
			G1Bool = true;
			G2Goal = 345 + level;
			G2Bool = true;
			G4Goal = level - 33;
			G4Bool = true;
			G5Goal = level - 35;
			G5Bool = true;
		} else
		//escape 22
		if (level < 133) {
			G3Goal = 66 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
			G1Goal = 3 * level;
			G1Bool = true;
			G2Goal = 456 + level;
			G2Bool = true;
			G4Goal = level - 38;
			G4Bool = true;
			G5Goal = level - 41;
			G5Bool = true;
			G6Goal = level - 44;
			G6Bool = true;
		} else
		//escape 23
		if (level < 170) {
			G3Goal = 77 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
			G1Goal = 2 * level;
			G1Bool = true;
			G2Goal = 567 + level;
			G2Bool = true;
			G4Goal = level - 48;
			G4Bool = true;
			G5Goal = level - 52;
			G5Bool = true;
			G6Goal = level - 56;
			G6Bool = true;
			G7Goal = level - 60;
			G7Bool = true;
		} else
		//escape 24
		{
			G3Goal = 99 + level + (int)System.Math.Ceiling (0.1 * level);
			G3Bool = true;
			G1Goal = level;
			G1Bool = true;
			G2Goal = 999 + level;
			G2Bool = true;
			G4Goal = level - 88;
			G4Bool = true;
			G5Goal = level - 99;
			G5Bool = true;
			G6Goal = 6 + level - 111;
			G6Bool = true;
			G7Goal = level - 123;
			G7Bool = true;
		} 

		// SetGoals must run after the targets are set, because it copies them into the sliders'
		// maximum values.
		goalsPanel.GetComponent<GoalsPanel>().SetGoals();
		isPlaying = true;
		instPnl.SetActive(true);
		instPnl.GetComponent<ShowInstructions>().newRoundInstructions();
	}
	
	// Use this for initialization
	void Start () {
		// Order in Start: camera default, then the one-second clock with its first tick after one
		// second, then the save (which may overwrite CamPosZ and HQ), then ads.
		CamPosZ = -4.5f;
		runFirst= true;
		InvokeRepeating("OneSECTimer", 1, 1);
		HQ = false;
		loadData ();
		if (Advertisement.isSupported)
		{
			// The second argument turns on Unity Ads test mode.
			Advertisement.Initialize (GPUId, true);
		}
		
	}

	/// <summary>
	/// Reads player.dgs from the persistent data path if it exists and hands the record to
	/// setValues. Otherwise it seeds a new game with 3 picks, 1 food, automatic camera and a single
	/// map point at X -470, Z -9520, which is also copied into SData.
	/// </summary>
	void loadData ()
	{
		if (File.Exists (Application.persistentDataPath + "/player.dgs")) {
			FileStream file = File.Open (Application.persistentDataPath + "/player.dgs", FileMode.Open);
			// The binder must be set before Deserialize so that only the save types can be
			// produced.
			bFormater.Binder = new PlayerDataBinder ();
			LData = (playerData)bFormater.Deserialize (file);
			file.Close ();
			setValues ();
		} else {
			pick = 3;
			food = 1;
			//first map spot
			mapsPositions.Add (new mapSpots ());
			mapsPositions [0].mapX = -470;
			mapsPositions [0].mapZ = -9520;
			CameraAuto = true;
			
			SData.mapsPositions.Add (new mapSpots ());
			SData.mapsPositions [0].mapX = mapsPositions [0].mapX;
			SData.mapsPositions [0].mapZ = mapsPositions [0].mapZ;
			
			// MapManagment builds its markers from mapsPositions, so the point is added first.
			GetComponent<MapManagment> ().AddOldSpots ();
		}
	}

	/// <summary>
	/// Copies the loaded record into the statics. Map points are appended after any already in the
	/// list, then MapManagment redraws them. Goal slots are restored only when the saved level was
	/// not completed, and only for active slots; the other slots keep their current values. A
	/// completed level instead sets levelDesign to -1 and shows the map.
	/// </summary>
	public void setValues ()
	{
		//map storage
		for (int g=0; g< LData.mapsPositions.Count; g++) {
			mapsPositions.Add (new mapSpots ());
			mapsPositions [g].mapX = LData.mapsPositions [g].mapX;
			mapsPositions [g].mapZ = LData.mapsPositions [g].mapZ;
		}
		GetComponent<MapManagment> ().AddOldSpots ();

		if (Gamescore > hScore) {
			hScore = Gamescore;
		}
		hScore = LData.hScore; 
		pick = LData.pick;
		food = LData.food;
		coins = LData.coins;
		iron = LData.iron;
		coper = LData.coper;
		silver = LData.silver; 
		gold = LData.gold;
		levelDesign = LData.levelDes;
		level = LData.level;
		hasCompletedLevel = LData.hasCompletedLevel;
		//sound settings
		SoundFx = LData.pSoundFx;
		ActiveSoundFX = LData.pActiveSoundFX;
		Music = LData.pMusic;
		ActiveMusic = LData.pActiveMusic;
		CameraAuto = LData.pCameraAuto;
		CameraPhone = LData.pCameraPhone;
		CameraMix = LData.pCameraMix;
		HQ = LData.HQ;
		CamPosZ = LData.CamPosZ;
		// A zero distance is read as unset and replaced by -4.5, as in Start.
		if (CamPosZ == 0) {
			CamPosZ = -4.5f;
		}

		if (!hasCompletedLevel) {
			//goals
			G1Bool = LData.G1Bool;
			if (G1Bool) {
				G1Int = LData.G1Int;
				G1Goal = LData.G1Goal;
			}
			G2Bool = LData.G2Bool;
			if (G2Bool) {
				G2Int = LData.G2Int;
				G2Goal = LData.G2Goal;
			}
			G3Bool = LData.G3Bool;
			if (G3Bool) {
				G3Int = LData.G3Int;
				G3Goal = LData.G3Goal;
			}
			G4Bool = LData.G4Bool;
			if (G4Bool) {
				G4Int = LData.G4Int;
				G4Goal = LData.G4Goal;
			}
			G5Bool = LData.G5Bool;
			if (G5Bool) {
				G5Int = LData.G5Int;
				G5Goal = LData.G5Goal;
			}
			G6Bool = LData.G6Bool;
			if (G6Bool) {
				G6Int = LData.G6Int;
				G6Goal = LData.G6Goal;
			}
			G7Bool = LData.G7Bool;
			if (G7Bool) {
				G7Int = LData.G7Int;
				G7Goal = LData.G7Goal;
			}
			goalsPanel.GetComponent<GoalsPanel>().SetGoals();
		}
		else {
			levelDesign = -1;
			GetComponent<MapManagment>().showMap();
		}
	}
	
	/// <summary>
	/// Copies every persisted static into SData and rebuilds the map list from scratch, so points
	/// no longer in mapsPositions are dropped. It then writes the record to the same path loadData
	/// reads, using FileMode.Create, which replaces any earlier file.
	/// </summary>
	public void SaveData ()
	{
		SData.hScore = hScore;
		SData.playerName = userName;
		SData.food = food;
		SData.pick = pick;
		SData.coins = coins;
		SData.iron = iron;
		SData.coper = coper;
		SData.silver = silver;
		SData.gold = gold;
		SData.level = level;
		SData.levelDes = levelDesign;
		SData.hasCompletedLevel = hasCompletedLevel;
		//map storage
		SData.mapsPositions.Clear ();
		for (int g=0; g<mapsPositions.Count; g++) {
			SData.mapsPositions.Add (new mapSpots ());
			SData.mapsPositions [g].mapX = mapsPositions [g].mapX;
			SData.mapsPositions [g].mapZ = mapsPositions [g].mapZ;
		}
		//goals
		SData.G1Bool = G1Bool;
		SData.G1Goal = G1Goal;
		SData.G1Int = G1Int;
		SData.G2Bool = G2Bool;
		SData.G2Goal = G2Goal;
		SData.G2Int = G2Int;
		SData.G3Bool = G3Bool;
		SData.G3Goal = G3Goal;
		SData.G3Int = G3Int;
		SData.G4Bool = G4Bool;
		SData.G4Goal = G4Goal;
		SData.G4Int = G4Int;
		SData.G5Bool = G5Bool;
		SData.G5Goal = G5Goal;
		SData.G5Int = G5Int;
		SData.G6Bool = G6Bool;
		SData.G6Goal = G6Goal;
		SData.G6Int = G6Int;
		SData.G7Bool = G7Bool;
		SData.G7Goal = G7Goal;
		SData.G7Int = G7Int;
		//sound settings
		SData.pSoundFx = SoundFx;
		SData.pActiveSoundFX = ActiveSoundFX;
		SData.pMusic = Music;
		SData.pActiveMusic = ActiveMusic;
		SData.pCameraAuto = CameraAuto;
		SData.pCameraPhone = CameraPhone;
		SData.pCameraMix = CameraMix;
		SData.HQ = HQ;
		SData.CamPosZ = CamPosZ;
		FileStream file = File.Open (Application.persistentDataPath + "/player.dgs", FileMode.Create);
		bFormater.Serialize (file, SData);
		file.Close ();
	}
	
	/// <summary>
	/// Runs once a second from Start. While time remains it counts GameTime down and counts G1
	/// progress, hallOFWealth and SumOfGameTime up. The tick after GameTime reaches 0 ends the
	/// round: GameTime drops to -1 and play stops. If a second was counted, the data is saved and
	/// leaderboards updated when connected, and the end panel is filled. The ball field is cleared
	/// in every case. For GameTime 2 the ticks give 1, 0, then the end at -1.
	/// </summary>
	void OneSECTimer ()
	{
		if (isPlaying) {
			if (GameTime > 0) {
				GameTime -= 1;
				if (G1Bool) {
					G1Int += 1;
				}
				if (runFirst) {
					runFirst= false;
				}
				hallOFWealth += 1;
				SumOfGameTime += 1;
			} else {
				GameTime -= 1;
				isPlaying = false;
				if (!runFirst) {
					if (conectedToGP) {
						SaveData ();
						GPS.UpdateLeaderBoards ();
					}
					EndGamePan.SetActive (true);
					EndGamePan.GetComponent<EndGamePanel> ().DataUpDate ();
				}
				// Looks up the object named Player by name at each round end.
				GameObject.Find ("Player").GetComponent<GenerateBalls> ().ClearEvrything ();
			}
		}
	}

	public GameObject EndGamePan;
	
	/// <summary>
	/// Saves and sends all leaderboard scores, but only when connected.
	/// </summary>
	public void UpdateAndSaveData(){
		if (conectedToGP) {
			SaveData ();
			GPS.UpdateLeaderBoards ();
		}
	}
	
	public GooglePlayManager GPS;
}
