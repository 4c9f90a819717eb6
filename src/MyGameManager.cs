/*
 * Runs one play session of a stage, from setup to the end result. Start loads the stage and picks
 * ball-count or time-limit mode. It also sets up the wind display and mission text, resets the
 * ball and camera, and clears startUping after 1.5 seconds. Each shot ends in Finish, which
 * updates the counters, checks the win and loss conditions against the stage manager, and then
 * either hands off to the score board's ResultStart or resets the shot through Initialization.
 * GlassIn stores the glass that was hit so Finish can destroy it. Other managers reach the session
 * state through the static instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MyGameManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake; the score board and pause manager read session state through it, so one
	/// game manager per scene is assumed.
	/// </summary>
	public static MyGameManager instance;
	public MyCameraManager myCameraManager;
	public MyBallManager myBallManager;
	public MyStageManager myStageManager;
	public MyScoreBoardManager scoreBoardManager;
	public MyPauseManager pauseManager;
	public MyStageMapCreater[] stageMapCreaters;
	public int nowScore = 0;
	int scoreComboCount = 0;
	public int timeCount = 0;
	public int successBallCount = 0;
	public int trapBallCount = 0;
	[HideInInspector]
	public bool startUping = true; 
	/// <summary>
	/// Cleared by any miss or trap result; ResultWrite grants the +200 perfect bonus only while it
	/// is still true.
	/// </summary>
	public bool notFailure = true;
	/// <summary>
	/// Set by ResultWrite. Once true, Finish ignores further results and the countdown loop ends.
	/// </summary>
	public bool GameEnd = false;
	/// <summary>
	/// Written by GlassIn and destroyed by Finish on result 0 or 2.
	/// </summary>
	public GameObject lastHitGlassObject;
	/// <summary>
	/// Built in Start before pauseManager.clearInfoTextWrite and scoreBoardManager.StartUp run,
	/// because both copy it.
	/// </summary>
	public string clearInfoText;

	void Awake () {
		instance = this;

		MainManagerC.LoadInterstitial ();
	}

	IEnumerator Start () {

		// Stage data must be fetched before StageCreate builds the selected stage; ZankiChenge(0)
		// only refreshes the ball-count text.
		myStageManager.stageData.StageDataGet ();
		myStageManager.StageCreate (MyMainManager.Instance.nowSelectStageNum);
		scoreBoardManager.ZankiChenge (0);
		foreach (MyStageMapCreater msmc in stageMapCreaters) {
			msmc.MapWriteStart ();
		}
		if (myStageManager.timeLimit > 0) {
			StartCoroutine (TimeLimitCountDown ());
			scoreBoardManager.timeLimitText.transform.parent.gameObject.SetActive (true);
			// In time-limit mode the ball count is set so high that running out of balls never
			// ends the stage.
			myStageManager.haveBallCount = 99999;
			clearInfoText = "Clear within " + myStageManager.timeLimit + " seconds." + "\n" + "Put in " + myStageManager.clearAllowCount + " glasses.";
		} else {
			scoreBoardManager.zankiText.transform.parent.gameObject.SetActive (true);
			clearInfoText = "Clear within " + myStageManager.startHaveBallCount + " balls." + "\n" + "Put in " + myStageManager.clearAllowCount + " glasses.";
		}
		// Shows the wind speed as the vector's magnitude in m/s. The arrow image is rotated about
		// Z from its unrotated rightward pose: ← by 180, ↑ by 90, ↓ by -90; any other string
		// leaves it as is.
		if (myStageManager.windDilection != Vector3.zero) {
			scoreBoardManager.windDirectionImage.transform.parent.gameObject.SetActive (true);
			scoreBoardManager.windStrongText.text = Vector3.Magnitude (myStageManager.windDilection).ToString () + "m/s";
			if (myStageManager.windDirectionString == "→") {
				
			} else if (myStageManager.windDirectionString == "←") {
				scoreBoardManager.windDirectionImage.transform.Rotate (Vector3.forward * 180);
			} else if (myStageManager.windDirectionString == "↑") {
				scoreBoardManager.windDirectionImage.transform.Rotate (Vector3.forward * 90);
			} else if (myStageManager.windDirectionString == "↓") {
				scoreBoardManager.windDirectionImage.transform.Rotate (Vector3.forward * -90);
			}
		}
		pauseManager.clearInfoTextWrite ();

		scoreBoardManager.StartUp ();
		Initialization ();
		// startUping stays true for 1.5 seconds after setup finishes.
		yield return new WaitForSeconds (1.5f);
		startUping = false;
	}

	/// <summary>
	/// Puts the ball at (0, 3.5, 0) and the camera at (0, 4.25, -3), tilted 14 degrees. Both are
	/// then shifted back along world Z by startZTransLate; for example, 2 gives ball z = -2 and
	/// camera z = -5. Gravity is turned off, motion and hit flags are cleared, and both managers
	/// return to INIT.
	/// </summary>
	void Initialization () {
		myBallManager.ballObject.transform.position = new Vector3(0f, 3.5f, 0f);
		Camera.main.transform.position = new Vector3(0f, 4.25f, -3f);
		Camera.main.transform.rotation = Quaternion.Euler(new Vector3(14f, 0f, 0f));
		if (myStageManager.startZTransLate != 0) {
			myBallManager.ballObject.transform.Translate (Vector3.back * myStageManager.startZTransLate, Space.World);
			Camera.main.transform.Translate (Vector3.back * myStageManager.startZTransLate, Space.World);
		}
		myBallManager.ballObject.rigidBody.useGravity = false;
		myBallManager.ballObject.rigidBody.velocity = Vector3.zero;
		myBallManager.ballObject.rigidBody.angularVelocity = Vector3.zero;
		myBallManager.ballObject.hitBeer = false;
		myBallManager.ballObject.hitFinish = false;
		myBallManager.finishedTime = 0;
		myCameraManager.scene = MyCameraManager.Scene.INIT;
		myBallManager.scene = MyBallManager.Scene.INIT;
	}

	void Update() {
		if (Application.platform == RuntimePlatform.Android)
		{
			// On the Android back key: after the game ends it loads scene 1. While paused, it
			// first restores timeScale to 1, because Pause set it to 0 and that value outlives the
			// scene load. Otherwise it opens the pause menu.
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				if (GameEnd) {
					Application.LoadLevel (1);
				} else if (pauseManager.pausing) {
					Time.timeScale = 1;
					Application.LoadLevel (1);
				} else {
					pauseManager.Pause ();
				}
			}
		}
	}

	/// <summary>
	/// Each loop waits one second, adds 1 / Time.timeScale to the elapsed time and truncates it to
	/// whole seconds. With a 30-second limit, the thirtieth tick writes 0:00 and starts the
	/// time-over failure. The loop also stops once GameEnd is set elsewhere.
	/// </summary>
	IEnumerator TimeLimitCountDown() {
		scoreBoardManager.TimeLimitTextWrite (myStageManager.timeLimit);
		float timeF = 0;
		while (!GameEnd) {
			yield return new WaitForSeconds (1);
			timeF += 1 / Time.timeScale;
			timeCount = (int)timeF;
			if (myStageManager.timeLimit - timeCount <= 0) {
				if (!GameEnd) {
					scoreBoardManager.TimeLimitTextWrite (myStageManager.timeLimit - timeCount);
					scoreBoardManager.ResultStart (ResultType.Failure_TimeLemitOver);
					yield break;
				}
			}
			scoreBoardManager.TimeLimitTextWrite (myStageManager.timeLimit - timeCount);
		}
	}

	/// <summary>
	/// Result 0 is a ball in a glass, 1 a miss and 2 a trap glass. Consecutive successes build a
	/// combo in which every success after the first adds 100, so three in a row give +0, +100 and
	/// +100; a miss or trap resets it.
	/// </summary>
	public void Finish (int result) {
		int msmccount = 0;
		if (GameEnd) {
			return;
		}
			if (result == 0) {
			scoreComboCount++;
			successBallCount++;
			nowScore += msmccount;
			if (scoreComboCount>1) {
			nowScore += 100;
			}
			scoreBoardManager.ClearNokoriTextWrite ();
		if (lastHitGlassObject) {
				Destroy (lastHitGlassObject);
			} else {
				Debug.LogWarning ("not find last hit glass!!!!!!!!!!!!!!!!!");
			}
			// Reaching clearAllowCount returns before Initialization, so the ball is not reset
			// once the result screen starts.
			if (successBallCount >= myStageManager.clearAllowCount) {
				scoreBoardManager.ResultStart (ResultType.Success);
				return;
			}
		} else if (result == 1) {
			notFailure = false;
			scoreComboCount = 0;
		} else if (result == 2) {
			notFailure = false;
			scoreComboCount = 0;
			if (lastHitGlassObject) {
				Destroy (lastHitGlassObject);
			} else {
				Debug.LogWarning ("not find last hit glass!!!!!!!!!!!!!!!!!");
			}
			trapBallCount++;
			if (trapBallCount >= myStageManager.trapGlassCount) {
				scoreBoardManager.ResultStart (ResultType.Failure_TrapGlassInBall);
				return;
			}
		}
		scoreBoardManager.ScoreTextWrite ();
		// Shots that do not end the stage check the remaining balls: none left fails the stage,
		// and exactly one left shows the last-ball warning before the reset.
		if (myStageManager.haveBallCount <= 0) {
			scoreBoardManager.ResultStart (ResultType.Failure_NotEnoughBall);
			return;
		} else if (myStageManager.haveBallCount == 1) {
			scoreBoardManager.LastBallEffect ();
		}
		Initialization ();
	}
	/// <summary>
	/// Removes the glass id from every map creator. The object is kept until Finish, and a later
	/// hit before Finish replaces it.
	/// </summary>
	public void GlassIn (int id, GameObject glassObje) {
		foreach (MyStageMapCreater msmc in stageMapCreaters) {
			msmc.MapDataDelete (id);
		}
		lastHitGlassObject = glassObje;
	}

	public void StageChengeStart (int plus) {
		// Ignored while the result screen is animating. The stage index is clamped to 0..stageMax
		// before scene 2 is reloaded.
		if (scoreBoardManager.resulting) {
			return;
		}
		MyMainManager.Instance.nowSelectStageNum += plus;
		if (MyMainManager.Instance.nowSelectStageNum > MyMainManager.Instance.stageMax) {
			MyMainManager.Instance.nowSelectStageNum = MyMainManager.Instance.stageMax;
		} else if (MyMainManager.Instance.nowSelectStageNum < 0) {
			MyMainManager.Instance.nowSelectStageNum = 0;
		}
		Application.LoadLevel (2);
	}

	public void RetryWatchVideo() {
		MovieManager.MovieShow ();
	}
	public void RetryWatchVideoResult() {
		// Sets the flag on the persistent main manager so it survives the reload of scene 2.
		MyMainManager.Instance.videoBonusFlag = true;
		Application.LoadLevel (2);
	}


	/// <summary>
	/// Maps a score to 0–3 stars: 0 for a score of 0, 1 up to scoreRangeToStar[0], 2 up to
	/// scoreRangeToStar[1], otherwise 3. With ranges {500, 1000}, a score of 700 gives 2.
	/// </summary>
	public int StageModeClearRateReturn(int score, int max) {
		int rate = score;

		if (rate == 0) {
			return 0;
		} else if (rate <= myStageManager.scoreRangeToStar[0]) {
			return 1;
		} else if (rate <= myStageManager.scoreRangeToStar[1]) {
			return 2;
		} else {
			return 3;
		}
	}
}
