/*
 * Carries a hospital name, which the only constructor requires.
 */
namespace Alromex.Framework.Business.Common.Model.APIs
{
    public class HospitalResponse
    {
        public HospitalResponse(string name)
        {
            this.name = name;
        }

        public string name { get; set; }
    }
}
