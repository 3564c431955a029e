/*
 * Holds a user account row as plain settable properties, and uses Mapster's AdaptMember to name
 * the Dto.UserAccount member each renamed property pairs with during adaptation; by default,
 * unmarked properties match by their own name.
 */
using Mapster;

namespace Alromex.Framework.Dao.Model
{
	public class UserInfo
	{
		/// <summary>
		/// UserId and Password have no attribute, so they pair only with same-named members.
		/// </summary>
		public string UserId { get; set; }
		public string Password { get; set; }
		/// <summary>
		/// nameof checks each target name at compile time, so renaming a Dto.UserAccount member
		/// breaks the build rather than silently dropping the mapping.
		/// </summary>
		[AdaptMember(nameof(Dto.UserAccount.Name))]
		public string UName { get; set; }
		[AdaptMember(nameof(Dto.UserAccount.Position))]
		public string Part { get; set; }
		public string Gender { get; set; }
		[AdaptMember(nameof(Dto.UserAccount.Rrn))]
		public string RegiNum { get; set; }
		public System.DateTime? Birthday { get; set; }
		[AdaptMember(nameof(Dto.UserAccount.Telephone))]
		public string Tel { get; set; }
		[AdaptMember(nameof(Dto.UserAccount.ZipCode))]
		public string PostNum { get; set; }
		public string Address { get; set; }
		public int Doctor { get; set; }
		[AdaptMember(nameof(Dto.UserAccount.HospitalId))]
		public string YoyangNum { get; set; }
		[AdaptMember(nameof(Dto.UserAccount.Pager))]
		public string PageNum { get; set; }
		[AdaptMember(nameof(Dto.UserAccount.Mobile))]
		public string HpNum { get; set; }
		public string Email { get; set; }
		public string School { get; set; }
		public string Graduate { get; set; }
		[AdaptMember(nameof(Dto.UserAccount.LicenseId))]
		public string License { get; set; }
		[AdaptMember(nameof(Dto.UserAccount.SpecialLicenseId))]
		public string SpLicense { get; set; }
		[AdaptMember(nameof(Dto.UserAccount.SpecialSubject))]
		public string SpSubject { get; set; }
		public int AccessDeny { get; set; }
		public System.DateTime? JoinDate { get; set; }
		public System.DateTime? DischargeDate { get; set; }
		public int PwdInvalid { get; set; }
	}
}
