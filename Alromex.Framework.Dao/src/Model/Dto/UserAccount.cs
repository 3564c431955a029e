namespace Alromex.Framework.Dao.Model.Dto
{
    /// <summary>
    /// The staff account as other modules see it; UserInfo maps its columns onto these members.
    /// </summary>
    public class UserAccount
    {
        public string Name { get; set; }
        public string Position { get; set; }
        public string Rrn { get; set; }
        public string Telephone { get; set; }
        public string ZipCode { get; set; }
        public string HospitalId { get; set; }
        public string Pager { get; set; }
        public string Mobile { get; set; }
        public string LicenseId { get; set; }
        public string SpecialLicenseId { get; set; }
        public string SpecialSubject { get; set; }
    }
}
