/*
 * Fills one ranking row's text fields: the rank with a "th" suffix, the score, the name or NO NAME
 * when empty, the date as year-month-day hour:minute without zero padding, and the country.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingItem : MonoBehaviour
{
    [SerializeField]
    private Text numberText;
    [SerializeField]
    private Text scoreText;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text DateText;
    [SerializeField]
    private Text countryText;

    public void Initialize(int number, int score, string name, System.DateTime date, string country)
    {
        numberText.text = number + "th";
        // Joining with the empty string turns the int into its decimal text.
        scoreText.text = string.Empty + score;

        if (string.IsNullOrEmpty(name))
        {
            nameText.text = "NO NAME";
        }
        else
        {
            nameText.text = name;
        }

        DateText.text = string.Empty + date.Year + "-" + date.Month + "-" + date.Day + " " + date.Hour + ":" + date.Minute;

        countryText.text = country;
    }


    void Start()
    {

    }


    void Update()
    {

    }
}
