/*
 * Holds the UI references of one stage button, filled in by StageSelectManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageSelectButton : MonoBehaviour {

	public Text stageNumber;
	public Text nowScoreAndBest;
	public Image mainImage;
	public Text rateText;
}
