namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// Body of a procedure change.
    /// </summary>
    public class CpProcedure
    {
        public int id { get; set; }
        public string patient_idx { get; set; }
        public string procedure { get; set; }
    }
}
