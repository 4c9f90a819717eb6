/*
 * Builds the stage select grid and handles picks. A coroutine clones the template button once per
 * stage, one per frame, placing buttons in pages of five rows of five and greying a stage whose
 * predecessor isn't cleared. Each button is named with its zero-based stage index. StageSelect
 * parses that name back, applies the same unlock rule, and then loads scene 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StageSelectManager : MonoBehaviour {

	[SerializeField]
	private Transform stageButtonHead;

	[SerializeField]
	private StageSelectButton stageButtonOrigen;//コピーオリジナル

	[SerializeField]
	private float intervalScaleX = 140;//ステージ選択の間隔
	[SerializeField]
	private float intervalScaleY = 180;//ステージ選択の間隔

	// Use this for initialization
	void Start ()
	{
		StartCoroutine(StageButtonCreate());
		
	}

	IEnumerator StageButtonCreate()
	{
		int createCountMax = MyMainManager.Instance.stageMax;
		int createCount = 0;
		int tate = 5;
		int nextPageMaxTate = 5;

		for (int j = 0; createCount < createCountMax; j++)
		{
			for (int i = 0; i < tate; i++)
			{
				StageSelectButton stageSelectButton = Instantiate(stageButtonOrigen, transform.position, Quaternion.identity) as StageSelectButton;
				stageSelectButton.gameObject.SetActive(true);
				stageSelectButton.transform.SetParent(stageButtonHead);
				// j / nextPageMaxTate is the page number; each page moves 787 right and restarts
				// its rows at the top. For example, j 6 and i 2 give page 1, x = 280 + 787 = 1067
				// and y = -1080 + 900 = -180.
				stageSelectButton.transform.localPosition = new Vector3(intervalScaleX * i + j / nextPageMaxTate * 787, intervalScaleY * j * -1 + j / nextPageMaxTate * intervalScaleY * nextPageMaxTate, 0);
				stageSelectButton.transform.localScale = Vector3.zero;

				iTween.ScaleTo(stageSelectButton.gameObject ,iTween.Hash("x",1,"y",1,"z",1,"islocal",true,"time",.5f));

				stageSelectButton.name = createCount.ToString();
				stageSelectButton.stageNumber.text = (createCount + 1).ToString();
				// bestRates must hold a valid rateImages index for every stage.
				stageSelectButton.mainImage.sprite = Singleton<RateSpriteDirectionary>.Instance.rateImages[MyMainManager.Instance.bestRates[createCount]];

				// Stage 0 is always open, and stage n opens once stage n - 1 is cleared.
				if ((createCount == 0) || MyMainManager.Instance.stageClearFlag[createCount - 1])
				{//クリアしている場合と、0の場合
					stageSelectButton.stageNumber.color = Color.white;
					stageSelectButton.mainImage.color = Color.white;
				}
				else
				{//まだクリアしていないものだけ、色を灰色にする
					stageSelectButton.stageNumber.color = Color.gray;
					stageSelectButton.mainImage.color = Color.gray;
				}

				createCount++;
				if (createCount >= createCountMax)
				{
					yield break;
				}
				// Yielding here creates one button per frame instead of all at once.
				yield return null;
			}
		}
	}


	
	// Update is called once per frame
	void Update ()
	{

		if (Application.platform ==RuntimePlatform.Android)
		{
			//エスケープ機能を実装
			if (Input.GetKey(KeyCode.Escape))
			{
				Application.LoadLevel(0);
			}
		}
	}

	public void StageSelect(GameObject buttonObje)
	{
		int stageNum = 0;
		if (int.TryParse(buttonObje.name, out stageNum))
		{
			// Repeats the unlock rule, so a greyed button that is pressed does nothing.
			if (stageNum == 0 || MyMainManager.Instance.stageClearFlag[stageNum -1])
			{
			}
			else
			{
				return;
			}
			MyMainManager.Instance.nowSelectStageNum = stageNum;
			Application.LoadLevel(2);
             
		}
		else
		{
			Debug.LogWarning("名前がオカシイゾ　－＞" + buttonObje.name);
		}
	}
}
