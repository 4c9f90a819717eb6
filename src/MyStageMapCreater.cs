/*
 * Shows the stage layout as a small map. MapWriteStart copies the layout string from
 * MyStageManager, so it must run after StageCreate. It enables one image per glass character and
 * colours traps red, and MapDataDelete later shrinks one image to zero over half a second.
 */
using UnityEngine;
using UnityEngine.UI;

/*このスクリプトは、左上にあるマップ表示用の項目をコントロールする*/
public class MyStageMapCreater : MonoBehaviour
{

	[SerializeField]
	private Image[] mapItems;

	private string nowStageData;//現在のステージデータ


	/*始まったタイミングで、マップをステージ情報をもとに作る*/
	public void MapWriteStart()
	{
		nowStageData = MyGameManager.instance.myStageManager.nowStageData;
		MapWrite();
	}

	void MapWrite()
	{
		/*ステージデータのチェックとマップ上情報の描写*/
		for (int i = 0; i < nowStageData.Length; i++)
		{
			if (nowStageData[i] == '0' || nowStageData[i] == '-')
			{
			}
			else
			{
				// mapItems is indexed by layout position, so it needs one image per layout
				// character.
				mapItems[i].enabled = true;
				if (nowStageData[i] == '5')
				{
					mapItems[i].color = Color.red;
				}
			}
		}
	}

	/*削除する順番に消えていく*/
	public void MapDataDelete(int deleteID)
	{
	
		iTween.ScaleTo(mapItems[deleteID].gameObject, iTween.Hash("x", 0, "y", 0, "time", .5f, "easetype", iTween.EaseType.easeInBack));
	}

	// Update is called once per frame
	void Update()
	{

	}
}
