/*
 * Fills a results screen with the player's and the worldwide average score and success rate when
 * ServerScoreActive is called. It starts two independent server requests. Each callback fills its
 * own pair of labels, writes the shared headings in the current language, and then shows that
 * pair. The callbacks may finish in either order, and a result with no first entry leaves its pair
 * untouched.
 */
using UnityEngine;
using UnityEngine.UI;
using Cross.WebService;
using Cross;

public class LoadHistoryCommonManager : MonoBehaviour
{
	[SerializeField] Text loadHistoryCommonUserAvgScoreText;
	[SerializeField] Text loadHistoryCommonUserFailureRateText;
	[SerializeField] Text loadHistoryCommonAllAvgScoreText;
	[SerializeField] Text loadHistoryCommonAllFailureRateText;

        [SerializeField] Text AvgScoreText;
        [SerializeField] Text FailureRateText;

	/// <summary>
	/// The argument is ignored; every call reloads both histories.
	/// </summary>
	public void ServerScoreActive(JsonOperation jo)
	{
		LoadSeverData();
	}

	private void LoadSeverData(){
		LoadHistoryCommonService.LoadLoadHistoryCommonUser((LoadHistoryCommon m) => {
			// Only the first entry is used; an empty result or a missing first entry returns
			// before any label changes.
			if (m == null || m.list.Length == 0 || m.list [0] == null) {
				return;
			}
			if (Utility.Japanese)
			{
					loadHistoryCommonUserAvgScoreText.text = "あなた  " + m.list [0].avgScore.Value.ToString();
					// Success rate is shown as 100 minus the failure rate, so a failure rate of 35
					// displays as "あなた  65 %".
					loadHistoryCommonUserFailureRateText.text = "あなた  " + (100 - (int)m.list[0].failureRate.Value).ToString() + " %";
                                        // Both callbacks write the same heading text, so the
                                        // headings come out the same in either order.
                                        AvgScoreText.text = "平均スコア";
                                        FailureRateText.text = "成功率";
			}
			else
			{
				loadHistoryCommonUserAvgScoreText.text = "Your  " + m.list [0].avgScore.Value.ToString();
				loadHistoryCommonUserFailureRateText.text = "Your  " + (100 - (int)m.list[0].failureRate.Value).ToString() + " %";
                                        AvgScoreText.text = "Average";
                                        FailureRateText.text = "Success Rate";
			}
			// The labels are shown only after their text is set.
			loadHistoryCommonUserAvgScoreText.gameObject.SetActive (true);
			loadHistoryCommonUserFailureRateText.gameObject.SetActive (true);
		});

		LoadHistoryCommonService.LoadLoadHistoryCommonAll((LoadHistoryCommon m) => {
			if (m == null || m.list.Length == 0 || m.list [0] == null) {
				return;
			}
			if (Utility.Japanese)
			{
					loadHistoryCommonAllAvgScoreText.text = "世界  " + m.list [0].avgScore.Value.ToString();
					loadHistoryCommonAllFailureRateText.text = "世界  " + (100 - (int)m.list[0].failureRate.Value).ToString() + " %";
                                        AvgScoreText.text = "平均スコア";
                                        FailureRateText.text = "成功率";
			}
			else
			{
					loadHistoryCommonAllAvgScoreText.text = "World  " + m.list [0].avgScore.Value.ToString();
					loadHistoryCommonAllFailureRateText.text = "World  " + (100 - (int)m.list[0].failureRate.Value).ToString() + " %";
                                        AvgScoreText.text = "Average";
                                        FailureRateText.text = "Success Rate";
			}
			loadHistoryCommonAllAvgScoreText.gameObject.SetActive (true);
			loadHistoryCommonAllFailureRateText.gameObject.SetActive (true);
		});
	}
}
