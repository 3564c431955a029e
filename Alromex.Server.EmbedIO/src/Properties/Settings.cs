namespace Alromex.Server.EmbedIO.Properties
{
    /// <summary>
    /// The program's settings, written by hand in the shape the settings designer generates. All
    /// three are user-scoped so the settings screen can change and save them; Program.Main gives
    /// them their store (AppSettingsProvider.ApplyProvider) before the first read.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Host part of the server's URL prefix ("https://{host}:{port}/").
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string hostAddress
        {
            get
            {
                return ((string)(this["hostAddress"]));
            }
            set
            {
                this["hostAddress"] = value;
            }
        }

        /// <summary>
        /// The HTTPS port. Above 1024, so the server does not need root on Linux.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9443")]
        public int portNumber
        {
            get
            {
                return ((int)(this["portNumber"]));
            }
            set
            {
                this["portNumber"] = value;
            }
        }

        /// <summary>
        /// Extra Info logs in the file download handlers.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TestMode
        {
            get
            {
                return ((bool)(this["TestMode"]));
            }
            set
            {
                this["TestMode"] = value;
            }
        }
    }
}
