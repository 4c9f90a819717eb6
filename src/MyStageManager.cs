/*
 * Builds one stage from a row of string fields in stageData. StageCreate reads the limits, wind,
 * star ranges and glass layout, instantiates one prefab per glass character at a grid position,
 * and leaves the results in public fields for other scripts to read. The layout string is kept
 * twice, once as read and once reversed. Each spawned target carries its character index, so a hit
 * can be matched back to the layout. A pending video bonus flag on MyMainManager is consumed at
 * the end of every build.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyStageManager : MonoBehaviour {

	/*このスクリプトはステージ数に応じて変化する部分に立つ処理を行います。
	 * 初期化時に全てが初期化される*/

	public MyStageData stageData;//ステージのオブジェクトです

	/// <summary>
	/// Indexes 0 to 3 are green, yellow, red and trap glass, matching layout characters 1, 2, 3 and
	/// 5.
	/// </summary>
	[SerializeField]
	private TargetObject[] targetObjects;//生成するステージイメージのprehubを保存しています

	public List<TargetObject> targetObjectList;//生成されたステージイメージを保存しています
	/// <summary>
	/// Index 0 holds the rank A threshold from field 6, and index 1 the rank S threshold from field
	/// 7.
	/// </summary>
	public int[] scoreRangeToStar = new int[2];//星判定の範囲を格納しています(確保数は必ず２)
	[HideInInspector]
	public string nowStageData;//現在のステージデータ
	public string nowStageDataStageMapVer;//マップ描写用現在のステージデータを左右逆転させたもの
	public int clearAllowCount = 0;//クリアに必要なガラスの数です
	public int haveBallCount = 0;//獲得出来るボールの数です
	public int timeLimit = 0;//制限時間です
	public Vector3 windDilection;//風の力の方向と大きさです
	public float startZTransLate = 0;//描写開始のズレです
	public int glassMaxCount = 0;//ガラスの最大数です。
	public string windDirectionString;//方向表示が可能な文字
	/// <summary>
	/// Set together with haveBallCount, and the video bonus raises both, so it keeps the starting
	/// amount after haveBallCount changes.
	/// </summary>
	public int startHaveBallCount = 0;

	public int trapGlassCount = 0; //トラップガラスの数

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	/*ステージを生成する*/
	public void StageCreate(int stageNum)
	{
		// Fields are matched by index. Fields 0 and 8 are read but ignored, field 5 is used only
		// as the wind strength while handling field 4, and field 10 is the layout.
		string[] stage = stageData.stageData[stageNum];
		for (int i = 0; i < stage.Length; i++)
		{
			//0はステージ番号です
			if (i == 0)
			{
			}
			//クリアに必要なガラスの数です
			else if (i == 1)
			{
				clearAllowCount = int.Parse(stage[i]);
			}
			//ボールの数です
			else if (i == 2)
			{
				haveBallCount = startHaveBallCount = int.Parse(stage[i]);

			}
			//制限時間
			else if (i == 3)
			{
				timeLimit = int.Parse(stage[i]);
			}
			//風
			else if (i == 4)
			{
				// A symbol other than the four arrows leaves windDilection as it was but still
				// stores the symbol. For example, "→" with strength "2.5" gives (2.5, 0, 0).
				if (stage[i] == "→")
					windDilection = Vector3.right * float.Parse(stage[i + 1]);
				else if (stage[i] == "←")
					windDilection = Vector3.left * float.Parse(stage[i + 1]);
				else if (stage[i] == "↑")
					windDilection = Vector3.forward * float.Parse(stage[i + 1]);
				else if (stage[i] == "↓")
					windDilection = Vector3.back * float.Parse(stage[i + 1]);
				windDirectionString = stage[i];

			}
			//ランクＡ判定範囲
			else if (i == 6)
			{
				scoreRangeToStar[0] = int.Parse(stage[i]);
			}
			//ランクＳ判定範囲
			else if (i == 7)
			{
				scoreRangeToStar[1] = int.Parse(stage[i]);
			}
			//ステージ名
			else if (i == 8)
			{
			}
			//ズレ
			else if (i == 9)
			{
				// The stored value is a tenth of the field, so "5" gives 0.5.
				startZTransLate = float.Parse(stage[i]) * .1f;
			}
			//ステージデータ
			else if (i == 10)
			{
				string stageDataString = stage[i];
				nowStageData = stageDataString;
				nowStageDataStageMapVer = string.Empty;
				for (int j = 0; j < stageDataString.Length; j++)
				{
					// Prepending each character builds the reversed string, so "1205" becomes
					// "5021".
					nowStageDataStageMapVer = stageDataString[j] + nowStageDataStageMapVer;
					if (stageDataString[j] == '0' || stageDataString[j] == '-')
					{//何もないとき
						continue;
					}
					else if (stageDataString[j] == '1')
					{//緑のガラス
						// j, the character index, is both the grid cell passed to PositionReturn
						// and the gimicNumber that links the target back to its layout character.
						TargetObject targetObject = Instantiate(targetObjects[0],PositionReturn(j),Quaternion.identity) as TargetObject;
						targetObjectList.Add(targetObject);
						targetObject.gimicNumber = j;
						glassMaxCount++;
					}
					else if (stageDataString[j] == '2')
					{//黄色のガラス
						TargetObject targetObject = Instantiate(targetObjects[1], PositionReturn(j), Quaternion.identity) as TargetObject;
						targetObjectList.Add(targetObject);
						targetObject.gimicNumber = j;
						glassMaxCount++;
					}
					else if (stageDataString[j] == '3')
					{//赤のガラス
						TargetObject targetObject = Instantiate(targetObjects[2], PositionReturn(j), Quaternion.identity) as TargetObject;
						targetObjectList.Add(targetObject);
						targetObject.gimicNumber = j;
						glassMaxCount++;

					}
					else if (stageDataString[j] == '5')
					{//トラップガラス
						TargetObject targetObject = Instantiate(targetObjects[3], PositionReturn(j), Quaternion.identity) as TargetObject;
						targetObjectList.Add(targetObject);
						targetObject.gimicNumber = j;
						// Traps are counted separately and never added to glassMaxCount, so they
						// don't raise the default clear count.
						trapGlassCount++;

					}
					else
					{
						Debug.Log("?data " + stageDataString[j]);
					}
				}

			}
		}

		//ガラスを壊す必要がないとき
		if (clearAllowCount == 0)
		{
			// With field 1 at 0, every non-trap glass must be broken. For example, layout "1205"
			// gives 2.
			clearAllowCount = glassMaxCount;
		}

		// Runs last, so the bonus sees the parsed timeLimit.
		VideoWatchBunus();
	}

	private void VideoWatchBunus()
	{//動画報酬

		// The flag is cleared at once, so one bonus applies to one stage build.
		if (MyMainManager.Instance.videoBonusFlag)
		{
			MyMainManager.Instance.videoBonusFlag = false;
			// A stage with a time limit gets ten more seconds. A stage without one gets one more
			// ball, added to both ball counts.
			if(timeLimit > 0)
			{
				timeLimit += 10;
			}
			else
			{
				haveBallCount++;
				startHaveBallCount++;
			}

		}
	}

	/*文字列データから、
	 * 生成ステージのためのポジションを返します*/
	private Vector3 PositionReturn(int num)
	{
		// A row has six cells: num / 6 is the row and num % 6 the column. Odd rows shift 0.3 left
		// for a staggered layout, and each row sits 0.5 lower in z. For example, num 7 gives row
		// 1, column 1, and position (-1.2, 2.87, 6.5).
		int tateA = num / 6;
		int nanameA = num % 6;
		float ySetA = 2.87f;
		if (tateA % 2 == 0)
		{
			return new Vector3(-1.5f + 0.6f * nanameA, ySetA, 7 + (-0.5f) * tateA);
		}
		else
		{
			return new Vector3(-1.8f + 0.6f * nanameA, ySetA, 7 + (-0.5f) * tateA);
		}
	}
}
