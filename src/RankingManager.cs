/*
 * Drives a ranking screen with three tabs: best score, total and combo. Each Generate method
 * highlights its tab, sets the header text and destroys the rows shown before. It then requests
 * one server list and clones a RankingItem for each entry under content. When an entry's
 * generateId matches this device's id, that rank is written into the player's line. A load counter
 * drops replies to loads that a later load replaced. The user name and total score live in
 * PlayerPrefs, and enabling the object opens the best-score tab.
 */
using System.Collections.Generic;
using Cross.WebService;
using Utility = Cross.Utility;
using UnityEngine;
using UnityEngine.UI;

public class RankingManager : MonoBehaviour
{
    public const string TotatlScoreSave = "TotalScoreSave";
    public const string UserNameSave = "UserNameSave";

    /// <summary>
    /// Template row; every clone is set active after setup, so the template itself can stay
    /// inactive.
    /// </summary>
    [SerializeField]
    private RankingItem rankingItem;

    [SerializeField]
    private RectTransform content;

    /// <summary>
    /// Rows now on screen; each tab load destroys these and starts a new list.
    /// </summary>
    [SerializeField]
    private List<RankingItem> rankingItemList;

    [SerializeField]
    private Image scoreTab;
    [SerializeField]
    private Image totalTab;
    [SerializeField]
    private Image comboTab;

    /// <summary>
    /// tab1 is the sprite for the selected tab and tab2 for the other two.
    /// </summary>
    [SerializeField]
    private Sprite tab1;
    [SerializeField]
    private Sprite tab2;

    [SerializeField]
    private Text userRankingText;
    [SerializeField]
    private Text userYourNumberText;
    [SerializeField]
    private Text userScoreText;

    [SerializeField]
    private InputField inputField;

    // Counts the loads, so a reply to a load that a later one replaced is dropped.
    private int loadNumber;

    /// <summary>
    /// PlayerPrefs gives 0 and an empty string for unset keys, so a fresh install shows total 0 and
    /// the "YOU" header.
    /// </summary>
    public static int TotatlScore
    {
        get { return PlayerPrefs.GetInt(TotatlScoreSave); }
        set { PlayerPrefs.SetInt(TotatlScoreSave, value); }
    }

    public static string UserName
    {
        get { return PlayerPrefs.GetString(UserNameSave); }
        set { PlayerPrefs.SetString(UserNameSave, value); }
    }

    /// <summary>
    /// Runs each time the object becomes active, so the screen always reopens on the best-score
    /// tab.
    /// </summary>
    void OnEnable()
    {
        GenerateItemHigh();
    }

    /// <summary>
    /// Empty input is ignored. The name is saved locally and sent to the server, and the list is
    /// reloaded once the server has answered.
    /// </summary>
    public void NameSet()
    {
        // Any non-empty text passes, including spaces only.
        if (inputField.text.Length > 0)
        {
            UserName = inputField.text;

            // The reload is the finally callback; RankingService.UpdateName calls it with null
            // when the device id is empty, so the list reloads even when nothing was sent.
            RankingService.UpdateName(inputField.text, null, null, jo => GenerateItemHigh());

            // The text was already passed to UpdateName, so clearing the field here does not
            // change what is sent.
            inputField.text = string.Empty;
        }
    }

    public void GenerateItemHigh()
    {
        scoreTab.sprite = tab1;
        totalTab.sprite = tab2;
        comboTab.sprite = tab2;

        userRankingText.text = "BESTSCORE RANKING";

        // Placeholder header shown until the reply fills in a rank.
        if (string.IsNullOrEmpty(UserName))
        {
            userYourNumberText.text = "YOU\n";
        }
        else
        {
            userYourNumberText.text = UserName + "\n";
        }

        // Captured by the reply callback and set when this device's id is found in the list.
        bool rankInFlg = false;

        // Destroy takes effect at the end of the frame, but the list is replaced at once, so new
        // rows are never added next to old ones.
        if (rankingItemList != null && rankingItemList.Count != 0)
        {
            for (int i = 0, max = rankingItemList.Count; i < max; i++)
            {
                Destroy(rankingItemList[i].gameObject);
            }
            rankingItemList = new List<RankingItem>();
        }

        // Worked case: opening the score tab takes load 1, then switching to total takes load 2;
        // when load 1's reply arrives it sees loadNumber 2 and returns without touching the
        // screen.
        int thisLoad = ++loadNumber;
        RankingService.LoadRankingScore(m =>
        {
            if (thisLoad != loadNumber) return;
            // A null reply or list, an empty list or a null first entry returns early. The header then
            // keeps the text set above and no rows are built.
            if (m == null || Cross.CollectionsCustom.IsNullOrEmpty(m.list) || m.list[0] == null) return;
            // The rank is the array index plus one, so a skipped null entry still uses a number:
            // entries at indexes 0 and 2 show as 1th and 3th.
            for (int i = 0, max = m.list.Length; i < max; i++)
            {
                if (m.list[i] == null) continue;

                // If the id appears more than once, the last match sets the header text.
                if (m.list[i].generateId == Utility.GenerateId)
                {
                    if (string.IsNullOrEmpty(UserName))
                    {
                        userYourNumberText.text = "YOU\n" + (i + 1) + "th";
                    }
                    else
                    {
                        userYourNumberText.text = UserName + "\n" + (i + 1) + "th";
                    }

                    rankInFlg = true;
                }

                // The clone starts as a copy of the template; SetParent with false keeps its local
                // layout values instead of its world position.
                RankingItem instanceRankingItem = Instantiate(rankingItem);

                instanceRankingItem.transform.SetParent(content, false);
                // This tab shows each entry's best score.
                instanceRankingItem.Initialize(i + 1, m.list[i].score.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode);
                rankingItemList.Add(instanceRankingItem);

                instanceRankingItem.gameObject.SetActive(true);
            }

            // Reached only when the list had a usable first entry; the player's id was not among
            // the returned rows.
            if (!rankInFlg)
            {
                if (string.IsNullOrEmpty(UserName))
                {
                    userYourNumberText.text = "YOU\nOUT OF RANGE";
                }
                else
                {
                    userYourNumberText.text = UserName + "\nOUT OF RANGE";
                }
            }
        });

    }

    /// <summary>
    /// Same flow as the best-score tab but with total values, a "name : rank" header, and the
    /// locally saved total shown in userScoreText.
    /// </summary>
    public void GenerateItemTotal()
    {
        scoreTab.sprite = tab2;
        totalTab.sprite = tab1;
        comboTab.sprite = tab2;

        userRankingText.text = "TOTALSCORE RANKING";

        if (string.IsNullOrEmpty(UserName))
        {
            userYourNumberText.text = "YOU : ";
        }
        else
        {
            userYourNumberText.text = UserName + " : ";
        }

        bool rankInFlg = false;

        // Only this tab writes userScoreText, so the value stays when the user switches to another
        // tab.
        userScoreText.text = TotatlScore.ToString();

        if (rankingItemList != null && rankingItemList.Count != 0)
        {
            for (int i = 0, max = rankingItemList.Count; i < max; i++)
            {
                Destroy(rankingItemList[i].gameObject);
            }
            rankingItemList = new List<RankingItem>();
        }

        // Shares the counter with the other tabs, so switching tabs drops whichever reply comes
        // back late.
        int thisLoad = ++loadNumber;
        RankingService.LoadRankingTotal(m =>
        {
            if (thisLoad != loadNumber) return;
            // Same early exit as the best-score tab: a null or empty reply leaves the "name : "
            // header with no rows.
            if (m == null || Cross.CollectionsCustom.IsNullOrEmpty(m.list) || m.list[0] == null) return;
            for (int i = 0, max = m.list.Length; i < max; i++)
            {
                if (m.list[i] == null) continue;

                if (m.list[i].generateId == Utility.GenerateId)
                {
                    if (string.IsNullOrEmpty(UserName))
                    {
                        userYourNumberText.text = "YOU : " + (i + 1) + "th";
                    }
                    else
                    {
                        userYourNumberText.text = UserName + " : " + (i + 1) + "th";
                    }
                    rankInFlg = true;
                }

                RankingItem instanceRankingItem = Instantiate(rankingItem);

                instanceRankingItem.transform.SetParent(content, false);
                // This tab shows each entry's total value.
                instanceRankingItem.Initialize(i + 1, m.list[i].total.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode);
                rankingItemList.Add(instanceRankingItem);

                instanceRankingItem.gameObject.SetActive(true);
            }

            if (!rankInFlg)
            {
                if (string.IsNullOrEmpty(UserName))
                {
                    userYourNumberText.text = "YOU : OUT OF RANGE";
                }
                else
                {
                    userYourNumberText.text = UserName + " : OUT OF RANGE";
                }
            }
        });

    }

    /// <summary>
    /// Same flow as the total tab, but it loads the int01 ranking and does not change
    /// userScoreText.
    /// </summary>
    public void GenerateItemCombo()
    {
        scoreTab.sprite = tab2;
        totalTab.sprite = tab2;
        comboTab.sprite = tab1;

        userRankingText.text = "COMBO RANKING";

        if (string.IsNullOrEmpty(UserName))
        {
            userYourNumberText.text = "YOU : ";
        }
        else
        {
            userYourNumberText.text = UserName + " : ";
        }

        bool rankInFlg = false;

        if (rankingItemList != null && rankingItemList.Count != 0)
        {
            for (int i = 0, max = rankingItemList.Count; i < max; i++)
            {
                Destroy(rankingItemList[i].gameObject);
            }
            rankingItemList = new List<RankingItem>();
        }

        int thisLoad = ++loadNumber;
        // The combo list comes from the int01 ranking request.
        RankingService.LoadRankingInt01(m =>
        {
            if (thisLoad != loadNumber) return;
            if (m == null || Cross.CollectionsCustom.IsNullOrEmpty(m.list) || m.list[0] == null) return;
            for (int i = 0, max = m.list.Length; i < max; i++)
            {
                if (m.list[i] == null) continue;

                if (m.list[i].generateId == Utility.GenerateId)
                {
                    if (string.IsNullOrEmpty(UserName))
                    {
                        userYourNumberText.text = "YOU : " + (i + 1) + "th";
                    }
                    else
                    {
                        userYourNumberText.text = UserName + " : " + (i + 1) + "th";
                    }
                    rankInFlg = true;
                }

                RankingItem instanceRankingItem = Instantiate(rankingItem);

                instanceRankingItem.transform.SetParent(content, false);
                // Rows on this tab show each entry's int01 value as the score.
                instanceRankingItem.Initialize(i + 1, m.list[i].int01.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode);
                rankingItemList.Add(instanceRankingItem);

                instanceRankingItem.gameObject.SetActive(true);
            }

            if (!rankInFlg)
            {
                if (string.IsNullOrEmpty(UserName))
                {
                    userYourNumberText.text = "YOU : OUT OF RANGE";
                }
                else
                {
                    userYourNumberText.text = UserName + " : OUT OF RANGE";
                }
            }
        });
    }
}
