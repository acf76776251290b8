namespace GooglePlayGames
{
    public class PluginVersion
    {
        /// <summary>
        /// These are const, so other assemblies bake the values in at build time.
        /// </summary>
        public const int VersionInt = 2306;
        public const string VersionString = "0.9.02";

        /// <summary> The min gms core version as an integer. </summary>
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
