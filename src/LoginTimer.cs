/*
 * Keeps per-session counters and a daily best in PlayerPrefs and resets the daily best when the
 * calendar day moves forward. Start stamps a saved date on first run. It compares today with that
 * date as yyyymmdd numbers and, when today is later, zeroes DailyBest and stores today. It then
 * zeroes the session counters. Update caches Time.time each frame, and the pause and quit handlers
 * save its whole seconds. DataSend posts a type-2 history entry carrying the device id and both
 * counters.
 */
using Cross.WebService;
using Utility = Cross.Utility;
using UnityEngine;

public class LoginTimer : MonoBehaviour
{
    private const string OneLoginSecondSave = "OneLoginSecondSave";
    public const string OnePlayCountSave = "OnePlayCountSave";
    public const string DailyBestSave = "DailyBestSave";
    private const string YearSave = "YearSave";
    private const string MonthSave = "MonthSave";
    private const string DaySave = "DaySave";

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a key never set, so each of these properties reads 0 until
    /// written; a write reaches disk only after PlayerPrefs.Save.
    /// </summary>
    public static int OneLoginSecond
    {
        get { return PlayerPrefs.GetInt(OneLoginSecondSave); }
        set { PlayerPrefs.SetInt(OneLoginSecondSave, value); }
    }

    public static int OnePlayCount
    {
        get { return PlayerPrefs.GetInt(OnePlayCountSave); }
        set { PlayerPrefs.SetInt(OnePlayCountSave, value); }
    }

    public static int DailyBest
    {
        get { return PlayerPrefs.GetInt(DailyBestSave); }
        set { PlayerPrefs.SetInt(DailyBestSave, value); }
    }

    public static int Year
    {
        get { return PlayerPrefs.GetInt(YearSave); }
        set { PlayerPrefs.SetInt(YearSave, value); }
    }

    public static int Month
    {
        get { return PlayerPrefs.GetInt(MonthSave); }
        set { PlayerPrefs.SetInt(MonthSave, value); }
    }

    public static int Day
    {
        get { return PlayerPrefs.GetInt(DaySave); }
        set { PlayerPrefs.SetInt(DaySave, value); }
    }

    private void Start()
    {
        // A Year of 0 means the key was never set, so today's date is stored first and the
        // comparison below then sees equal dates.
        if (Year == 0)
        {
            Year = System.DateTime.Today.Year;
            Month = System.DateTime.Today.Month;
            Day = System.DateTime.Today.Day;
            PlayerPrefs.Save();
        }

        string year, month, day, one, two;

        year = System.DateTime.Today.Year.ToString();
        // Padding month and day to two digits keeps the joined string ordered as a number: March 7
        // gives the year followed by 03 and 07, which parses as an eight-digit int.
        month = System.DateTime.Today.Month.ToString("00");
        day = System.DateTime.Today.Day.ToString("00");

        one = year + month + day;

        year = Year.ToString();
        month = Month.ToString("00");
        day = Day.ToString("00");

        two = year + month + day;

        // Only a later day resets the daily best; if the device clock goes back, one is smaller
        // than two and the saved date is kept.
        if (int.Parse(one) > int.Parse(two))
        {
            DailyBest = 0;
            Year = System.DateTime.Today.Year;
            Month = System.DateTime.Today.Month;
            Day = System.DateTime.Today.Day;
            PlayerPrefs.Save();
        }

        Debug.Log(one);
        Debug.Log(two);

        // Session counters start at zero on every launch, whatever the date check decided.
        OneLoginSecond = 0;
        OnePlayCount = 0;
        PlayerPrefs.Save();
    }

    private float time;

    private void Update()
    {
        // Time.time counts seconds since startup, so the pause and quit handlers get the value
        // from the last rendered frame.
        time = Time.time;

    }

    private void OnApplicationQuit()
    {
        // The session's whole seconds since startup, with the fraction dropped, so 12.9 gives 12.
        // Start set the count to 0, so each pause, resume and quit counts every second once.
        OneLoginSecond = Mathf.FloorToInt(time);
        PlayerPrefs.Save();
    }

    private void OnApplicationPause(bool pause)
    {
        // This runs both on pausing and on resuming; each call overwrites the stored value with
        // the current total and does not add to it.
        OneLoginSecond = Mathf.FloorToInt(time);
        PlayerPrefs.Save();
    }

    private void DataSend()
    {
        // Entry type 2 puts the device id in string01, session seconds in int02 and the play count
        // in int03, leaving string02 and int01 null.
        Service.InsertCommonHistory
       (type: 2,
       string01: Utility.GenerateId,
       string02: null,
       int01: null,
       int02: OneLoginSecond,
       int03: OnePlayCount
       );
    }
}
