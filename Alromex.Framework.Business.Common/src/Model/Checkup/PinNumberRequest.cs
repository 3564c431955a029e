namespace Alromex.Framework.Business.Common.Model.Checkup
{
    /// <summary>
    /// A PIN, as text so a leading zero is kept.
    /// </summary>
    public class PinNumberRequest
    {
        public string PinNumber { get; set; }
    }
}
