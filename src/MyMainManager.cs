/*
 * Keeps player settings and per-stage progress across scenes. It holds the selected stage, player
 * color, sound setting, best scores, best star rates and clear flags, all stored in PlayerPrefs
 * under a prefix plus the stage index. Awake keeps the first instance and destroys later copies,
 * so reloading a scene never duplicates it. Start loads the saved values, and each Update method
 * writes both the in-memory array and PlayerPrefs.
 */
using UnityEngine;

public class MyMainManager : MonoBehaviour {
	/// <summary>
	/// Static, so it stays true across scene loads and tells later copies to destroy themselves.
	/// </summary>
	static bool created = false;

	public static MyMainManager Instance;

	public int nowSelectStageNum = 0;
	public int nowSelectPlayerColor;
	[HideInInspector]
	public readonly int stageMax = 40;
	public int[] bestScores = new int[40];
	public int[] bestRates = new int[40];
	public int soundOn;
	public bool videoBonusFlag;

	/// <summary>
	/// Combined with a stage index; stage index 7 uses "BESTSCORE7".
	/// </summary>
	string bestScorePrefsString = "BESTSCORE";
	string bestRatePrefsString = "BESTRATE";
	string playerColorPrefsString = "PlayerColor";
	string soundPrefsString = "Sound";

	public bool[] stageClearFlag = new bool[40];
	string stageClearFlagString = "StageClearFlag";

	void Awake() {
		if (!created) {
			DontDestroyOnLoad(this.gameObject);
			created  = true;
			Instance = this;
		} else {
			Destroy(this.gameObject);
		}
	}

	void Start() {
		// Sound must be read before its value is pushed to SoundManager. A stored 0 means sound
		// on, and an unset key reads as 0, so sound is on by default.
		SoundInfoGet ();
		AllBestScoreGet ();
		AllStageClearFlagGet ();
		IntArrayPlayerPrefs (ref bestRates, bestRatePrefsString);
		SoundManager.soundManager.playSound = soundOn == 0;
		SoundManager.soundManager.BGMPlay (0);

		if (PlayerPrefs.GetInt ("Shokai")==0) {
			PlayerPrefs.SetInt ("Shokai", 1);
		}
	}

	void AllBestScoreGet() {
		for (int i = 0; i < stageMax; i++) {
			bestScores [i] = BestScoreGet (i);
		}
	}

	void AllStageClearFlagGet() {
		for (int i = 0; i < stageMax; i++) {
			stageClearFlag [i] = GetStageClearFlag (i);
		}
	}

	/// <summary>
	/// Fills every element of the array from the key name + index, reading 0 where no key is
	/// stored.
	/// </summary>
	void IntArrayPlayerPrefs(ref int[] ints, string name) {
		for (int i = 0; i < ints.Length; i++) {
			ints [i] = PlayerPrefs.GetInt (name + i);
		}
	}

	//BestScore
	int BestScoreGet(int stageNum) {
		return PlayerPrefs.GetInt (bestScorePrefsString + stageNum);
	}
	public void UpdateBestScore(int stageNum, int setScore) {
		PlayerPrefs.SetInt (bestScorePrefsString + stageNum, setScore);
		bestScores [stageNum] = setScore;
	}

	//BestRate
	public void UpdateBestRate(int stageNum, int setRate) {
		PlayerPrefs.SetInt (bestRatePrefsString + stageNum, setRate);
		bestRates [stageNum] = setRate;
	}

	//PlayerColor
	void PlayerColorGet() {
		nowSelectPlayerColor = PlayerPrefs.GetInt (playerColorPrefsString);
	}
	public void UpdatePlayerColor(int setColorNum) {
		nowSelectPlayerColor = setColorNum;
		PlayerPrefs.SetInt (playerColorPrefsString, setColorNum);
	}

	//Sound
	void SoundInfoGet() {
		soundOn = PlayerPrefs.GetInt (soundPrefsString);
	}
	public void UpdateSoundOn(int set) {
		soundOn = set;
		SoundManager.soundManager.SoundActiveChenge (set == 0);
		PlayerPrefs.SetInt (soundPrefsString, set);
	}

	//ClearFlag
	public bool GetStageClearFlag (int num) {
		// Any nonzero stored value counts as cleared; UpdateStageClearFlag stores only 1 or 0.
		return PlayerPrefs.GetInt (stageClearFlagString + num) != 0;
	}
	public void UpdateStageClearFlag(int num, bool set) {
		stageClearFlag [num] = set;
		PlayerPrefs.SetInt (stageClearFlagString + num, set ? 1 : 0);
	}


	public void OnApplicationQuit() {
	}

	void OnApplicationPause(bool pause) {
		if (pause) {
		}
	}
}
