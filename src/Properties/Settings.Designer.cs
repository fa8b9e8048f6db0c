using System.Configuration;

namespace SharedStructures.Properties
{
    /// <summary>
    /// The library's user settings: the database type and path that Database reads at start.
    /// Save writes them to the user's config file.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DBType
        {
            get { return (string)this["DBType"]; }
            set { this["DBType"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DBPath
        {
            get { return (string)this["DBPath"]; }
            set { this["DBPath"] = value; }
        }
    }
}
