/*
 * Carries one registration number, as text; plain data, no behavior.
 */
namespace Alromex.Framework.Business.Common.Model.Checkup
{
    public class CheckupPatientRequest
    {
        public string RegistrationNumber { get; set; }
    }
}
