/*
 * Drives the in-game HUD and the end-of-stage result screen. StartUp fills the stage, mission,
 * progress and score texts and shrinks the mission banner after one second. The game manager calls
 * the text writers during play and ResultStart once the stage ends. The ResultWrite coroutine then
 * adds bonuses, shows the success or failure screen, saves progress to MyMainManager, and sends
 * history and ranking data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MyScoreBoardManager : MonoBehaviour {

	public Text stageText;
	public Text scoreText;
	public Text zankiText;
	public Text timeLimitText;
	public Text windStrongText;
	public GameObject windDirectionImage;
	public Text clearNokoriText;
	public GameObject missionImageRoot;
	public Text missionClearInfoText;
	public Image lastBallWaringImage;
	public GameObject foulBallImageObje;

	public bool resulting;
	[SerializeField]
	Image resultImage;
	[SerializeField]
	Image scoreRateImage;
	[SerializeField]
	Image scoreRateTextImage;
	[SerializeField]
	Text resultScoreText;
	[SerializeField]
	Text perfectBunusText;
	[SerializeField]
	Text failureInfoText;
	[SerializeField]
	Sprite[] resultImageSprites;
	[SerializeField]
	GameObject[] resultBottonTypeL;
	[SerializeField]
	Image failureInfoImage;
	[SerializeField]
	Sprite[] failureInfoSprites;
	[SerializeField]
	GameObject[] retryVideoButtonUnderImageType;

	[SerializeField]
	GameObject bestScoreText;
	[SerializeField]
	LoadHistoryCommonManager loadHistoryCommonManager;

	public void StartUp() {
		stageText.text = "Stage " + (MyMainManager.Instance.nowSelectStageNum + 1);
		missionClearInfoText.text = MyGameManager.instance.clearInfoText;
		ClearNokoriTextWrite ();
		ScoreTextWrite ();
		iTween.ScaleTo (missionImageRoot,
						iTween.Hash ("y", 0, "time", 0.5f, "delay", 1.0f, "easetype", iTween.EaseType.easeInBack));
	}

	void Update() {
	}

	/// <summary>
	/// Adds to the stage's ball count and redraws it as "×N"; an argument of 0 only redraws it.
	/// </summary>
	public void ZankiChenge(int chengeNum) {
		MyGameManager.instance.myStageManager.haveBallCount += chengeNum;
		zankiText.text = "×" + MyGameManager.instance.myStageManager.haveBallCount;
	}

	public void ScoreTextWrite() {
		scoreText.text = MyGameManager.instance.nowScore.ToString ();
	}

	public void ClearNokoriTextWrite() {
		// Pads both numbers to two digits: 3 of 5 shows "03/05".
		clearNokoriText.text = MyGameManager.instance.successBallCount.ToString ("00") + "/" + MyGameManager.instance.myStageManager.clearAllowCount.ToString ("00");
	}

	public void TimeLimitTextWrite(int time) {
		timeLimitText.text = string.Empty + TimeFormatChenge (time);
		// The text turns red at 10 seconds or less and is not set back within the scene.
		if (time <= 10) {
			timeLimitText.color = Color.red;
		}
	}

	public string TimeFormatChenge (int time) {
		// Formats minutes (mod 60) and two-digit seconds: 125 becomes "2:05".
		return string.Format ("{0:0}:{1:00}", (time / 60) % 60, time % 60);
	}

	public void LastBallEffect () {
		lastBallWaringImage.gameObject.SetActive (true);
		iTween.ScaleTo (lastBallWaringImage.gameObject,
						iTween.Hash ("y", 0, "time", 0.5f, "delay", 1.0f, "easetype", iTween.EaseType.easeInBack));
	}

	public void FoulBallEffect () {
		// Resets the banner, drops it from local y 1000 to 300 in 0.5 s, and squashes its height
		// to 0 after 1.5 s.
		foulBallImageObje.transform.localScale = Vector3.one;
		foulBallImageObje.transform.localPosition = new Vector3 (0, 1000, 0);
		iTween.MoveTo (foulBallImageObje, 
						iTween.Hash ("y", 300f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
		iTween.ScaleTo (foulBallImageObje,
						iTween.Hash ("y", 0, "time", 0.5f, "delay", 1.5f, "easetype", iTween.EaseType.easeInBack));
	}

	public void ResultStart(ResultType resultType) {
		StartCoroutine (ResultWrite (resultType));
	}

	IEnumerator ResultWrite(ResultType resultType) {
		// Sets resulting, which blocks stage changes, and GameEnd first, which stops Finish and
		// the countdown from acting again.
		resulting = true;
		MyGameManager.instance.GameEnd = true;
		MyGameManager.instance.myBallManager.ballObject.rigidBody.velocity = Vector3.zero;
		MyGameManager.instance.myCameraManager.scene = MyCameraManager.Scene.RESULT;
		GameObject leftSideButton = null;

		resultScoreText.transform.parent.gameObject.SetActive (true);
		iTween.MoveTo (resultScoreText.transform.parent.gameObject,
						iTween.Hash ("y", -12, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds (0.5f);

		int bonusP = 0;
		// Leftover bonus worth 20 points per unit. In time mode a unit is five unused seconds: a
		// 60 s limit with 23 s used gives 37 / 5 = 7, so +140. In ball mode each remaining ball
		// counts: 3 balls give +60. It is added on failure too.
		if (MyGameManager.instance.myStageManager.timeLimit > 0) {
			bonusP = (MyGameManager.instance.myStageManager.timeLimit - MyGameManager.instance.timeCount) / 5;
		} else {
			bonusP = MyGameManager.instance.myStageManager.haveBallCount;
		}
		MyGameManager.instance.nowScore += 20 * bonusP;

		Debug.Log ("resultType " + resultType);
		if (resultType == ResultType.Success) {
			MyMainManager.Instance.UpdateStageClearFlag (MyMainManager.Instance.nowSelectStageNum, true);
			if (MyGameManager.instance.notFailure) {
				perfectBunusText.gameObject.SetActive (true);
				perfectBunusText.text = "+200";
				MyGameManager.instance.nowScore += 200;
				resultImage.sprite = resultImageSprites [0];
				iTween.MoveTo (resultImage.gameObject, 
								iTween.Hash ("y", 360, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));

				yield return new WaitForSeconds (0.35f);

				//パーフェクトエフェクト
				resultImage.GetComponent<ParticleSystem> ().Play ();
				SoundManager.soundManager.SEPlay (4);
				yield return new WaitForSeconds (0.1f);

			} else {
				resultImage.sprite = resultImageSprites [1];
				iTween.MoveTo (resultImage.gameObject, 
								iTween.Hash ("y", 360, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
				yield return new WaitForSeconds (0.35f);
			}

			//エフェクトとかする
			SoundManager.soundManager.SEPlay (5);
			// Compared after all bonuses, so the saved best includes them.
			if (MyMainManager.Instance.bestScores [MyMainManager.Instance.nowSelectStageNum] < MyGameManager.instance.nowScore) {
				MyMainManager.Instance.UpdateBestScore (MyMainManager.Instance.nowSelectStageNum, MyGameManager.instance.nowScore);
				bestScoreText.SetActive (true);
				iTween.ScaleTo (bestScoreText, 
								iTween.Hash ("y", 1, "x", 1, "time", 0.5f, "easetype", iTween.EaseType.linear));
			}
			// Shows the next-stage button only when this is not the final stage.
			if (MyMainManager.Instance.nowSelectStageNum < MyMainManager.Instance.stageMax - 1) {
				resultBottonTypeL [0].SetActive (true);
			}
			leftSideButton = resultBottonTypeL [0];
			resultScoreText.text = MyGameManager.instance.nowScore.ToString ();
		} else {
			// On failure, the info sprite is picked by failure type, and the retry-video button
			// variant depends on whether the stage is time-limited.
			resultImage.sprite = resultImageSprites [2];
			//失敗表示にしましょう
			failureInfoImage.enabled = true;
			resultBottonTypeL [1].SetActive (true);

			iTween.MoveTo (resultImage.gameObject, 
							iTween.Hash ("y", 360, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
			yield return new WaitForSeconds (0.4f);
			SoundManager.soundManager.SEPlay (6);
			if (resultType == ResultType.Failure_TimeLemitOver) {
				failureInfoImage.sprite = failureInfoSprites [0];
			} else if (resultType == ResultType.Failure_NotEnoughBall) {
				failureInfoImage.sprite = failureInfoSprites [1];
			} else if (resultType == ResultType.Failure_TrapGlassInBall) {
				failureInfoImage.sprite = failureInfoSprites [2];
			}
			iTween.ScaleTo (failureInfoImage.gameObject, 
							iTween.Hash ("y", 1, "x", 1, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			if (MyGameManager.instance.myStageManager.timeLimit > 0) {
				retryVideoButtonUnderImageType [0].SetActive (true);
				leftSideButton = retryVideoButtonUnderImageType [0];
			} else {
				retryVideoButtonUnderImageType [1].SetActive (true);
				leftSideButton = retryVideoButtonUnderImageType [1];
			}
		}

		// Refreshes the HUD score so it includes the bonuses just added.
		ScoreTextWrite();
		yield return new WaitForSeconds (0.5f);

		int rate = 0;
		// Stars are computed only on success; failures report a rate of 0. The rate indexes both
		// rate sprite arrays.
		if (resultType == ResultType.Success) {
			rate = MyGameManager.instance.StageModeClearRateReturn(MyGameManager.instance.nowScore, (MyGameManager.instance.myStageManager.glassMaxCount * 100));
			scoreRateImage.sprite = Singleton<RateSpriteDirectionary>.Instance.rateImages [rate];
			scoreRateTextImage.sprite = Singleton<RateSpriteDirectionary>.Instance.rateTextImages [rate];
			iTween.ScaleTo (scoreRateImage.gameObject,
							iTween.Hash ("x", 1, "y", 1, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (scoreRateTextImage.gameObject,
							iTween.Hash ("x", 1, "y", 1, "time", 0.5f, "islocal", true, "delay", 0.3f, "easetype", iTween.EaseType.linear));
			iTween.RotateAdd (scoreRateTextImage.gameObject,
							  iTween.Hash ("y", 360, "time", 0.5f, "islocal", true, "delay", 0.3f, "easetype", iTween.EaseType.linear));
			
			// The saved best rate only ever increases.
			if (MyMainManager.Instance.bestRates [MyMainManager.Instance.nowSelectStageNum] < rate) {
				MyMainManager.Instance.UpdateBestRate (MyMainManager.Instance.nowSelectStageNum, rate);
			}
			yield return new WaitForSeconds (0.5f);
			//パーフェクトエフェクト
			scoreRateImage.gameObject.transform.GetChild (0).GetComponent<ParticleSystem> ().Play ();
			SoundManager.soundManager.SEPlay (4);
		}

		// Stage is sent 1-based; outcome is 0 for success and 1 for failure. Balls used are the
		// starting count minus the remainder, wind is the rounded magnitude, and the 3-, 2- and
		// 1-star flags are sent as separate 0/1 values.
		DataSend.SendCommonHistroy (MyMainManager.Instance.nowSelectStageNum + 1, resultType == ResultType.Success ? 0 : 1, 
			MyGameManager.instance.nowScore, MyGameManager.instance.timeCount, MyGameManager.instance.myStageManager.startHaveBallCount,
			MyGameManager.instance.myStageManager.haveBallCount, resultType == ResultType.Failure_NotEnoughBall ? 1 : 0, 
			resultType == ResultType.Failure_TrapGlassInBall ? 1 : 0, MyGameManager.instance.myStageManager.startHaveBallCount - MyGameManager.instance.myStageManager.haveBallCount,
			MyGameManager.instance.successBallCount, (int)Mathf.Round (Vector3.Magnitude (MyGameManager.instance.myStageManager.windDilection)), rate == 3 ? 1 : 0, rate == 2 ? 1 : 0, rate == 1 ? 1 : 0, loadHistoryCommonManager.ServerScoreActive);
		// Cleared before the interstitial and ranking calls, so stage changes are allowed again
		// from here.
		resulting = false;

		MainManagerC.ShowInterstitial ();
		// The leaderboard total sums best scores over all stages, while RankingManager's running
		// total adds this session's score whatever the outcome.
		int totalScore = 0;
		foreach (int s in MyMainManager.Instance.bestScores) {
			totalScore += s;
		}
		Debug.Log ("sssssssss" + totalScore);
		GooglePlayGamesManager.GooglePlayScoreSet (totalScore, "YOUR_LEADERBOARD_ID");
		RankingManager.TotatlScore += MyGameManager.instance.nowScore;
		DataSend.SendRanking (totalScore, RankingManager.TotatlScore);
	}
}
