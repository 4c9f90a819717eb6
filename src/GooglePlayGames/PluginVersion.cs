/*
 * Holds the plugin's version constants as compile-time values; VersionKey aliases VersionKeyU5, so
 * the two always match.
 */
namespace GooglePlayGames
{
    public class PluginVersion
    {
        public const string VersionKeyCPP = "00911";

        public const string VersionKeyU5 = "00915";

        public const int VersionInt = 2325;

        public const string VersionString = "0.9.15";

        public const string VersionKey = VersionKeyU5;

        public const int MinGmsCoreVersionCode = 0;
    }
}
