namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// Body of a patient memo (POST and PUT /patient/{patientId}/memo). patient_idx is set from the
    /// route. POST records user_id as the author (the route passes no signed-in user); PUT records
    /// the signed-in user as the last editor and keeps the text or the pin when they are left out.
    /// </summary>
    public class RequestMemo
    {
        public string patient_idx { get; set; }
        public string memo { get; set; }
        public string user_id { get; set; }
        public int? pin { get; set; }
    }
}
