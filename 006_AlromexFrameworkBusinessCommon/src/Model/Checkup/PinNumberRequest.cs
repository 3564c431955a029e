namespace Alromex.Framework.Business.Common.Model.Checkup
{
    public class PinNumberRequest
    {
        public string PinNumber { get; set; }
    }
}
