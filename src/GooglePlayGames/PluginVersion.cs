namespace GooglePlayGames
{
    // To update the version:
    //   1.) change VersionKey, VersionInt, VersionString accordingly
    public class PluginVersion
    {
        public const string VersionKeyCPP = "00911";
        public const string VersionKeyU5 = "00915";
        public const int VersionInt = 2325;
        public const string VersionString = "0.9.15";
        /// <summary>
        /// VersionKey aliases VersionKeyU5, so it reads "00915"; VersionKeyCPP is not selected.
        /// </summary>
        public const string VersionKey = VersionKeyU5;
        public const int MinGmsCoreVersionCode = 0;
    }
}
