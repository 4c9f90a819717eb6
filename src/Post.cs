/// <summary>
/// String keys for posted form fields, gathered as constants so that every request spells them the
/// same way.
/// </summary>
public static class Post
{
    public const string DeviceId = "device_id";

    public const string CategoryId = "category_id";

    public const string StartNum = "start_num";
    public const string EndNum = "end_num";
    public const string StageId = "stage_id";
    public const string ClearFlag = "clear_flag";
    public const string StarNum = "star_num";
    public const string FavoriteFlag = "favorite_flag";

    public const string UserPass = "user_pass";
    public const string CountryCode = "country_code";

    public const string UserName = "user_name";
    public const string IconId = "icon_id";
    public const string UserLevel = "user_level";
    /// <summary>
    /// Five generic user state keys that differ only in their two-digit suffix.
    /// </summary>
    public const string UserState01 = "user_state01";
    public const string UserState02 = "user_state02";
    public const string UserState03 = "user_state03";
    public const string UserState04 = "user_state04";
    public const string UserState05 = "user_state05";

    public const string AppVer = "app_ver";
    public const string Model = "model";

    public const string Comment = "comment";

    public const string Problem = "problem";
  
    /// <summary>
    /// The value is shortened to delete_flg, so search by the string and not by the constant name.
    /// </summary>
    public const string DeleteFlag = "delete_flg";

    public const string Difficulty = "difficulty";

    public const string Ward = "ward";

    /// <summary>
    /// The filter keys use the fil_ prefix in their values, not the full word.
    /// </summary>
    public const string FilterSize = "fil_size";
    public const string FilterIcon = "fil_icon";
    public const string FilterClear = "fil_clear";
    public const string FilterTry = "fil_try";

}
