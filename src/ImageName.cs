/// <summary>
/// Image name prefixes for characters, and the name of the empty icon.
/// </summary>
public static class ImageName
{
    public static class Character
    {
        public const string Image = "chara_";
        public const string Icon = "chara_icon_";
        public const string IconEmpty = "chara_icon_empty";
    }

}
