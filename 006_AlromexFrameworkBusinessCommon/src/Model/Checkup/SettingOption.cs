namespace Alromex.Framework.Business.Common.Model.Checkup
{
    /// <summary>
    /// A user's checkup app options, kept as given.
    /// </summary>
    public class SettingOption
    {
        public string Option { get; set; }
    }
}
