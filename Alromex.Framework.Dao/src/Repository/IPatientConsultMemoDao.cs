using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model;

namespace Alromex.Framework.Dao.Repository
{
	/// <summary>
	/// 진료메모 인터페이스
	/// </summary>
	public interface IPatientConsultMemoDao
	{
		/// <summary>
		/// 진료메모 데이터를 조회한다.
		/// </summary>
		/// <param name="cno">환자등록번호</param>
		/// <returns></returns>
		Task<IEnumerable<PatientConsultMemo>> GetPatientConsultMemosAsync(string cno);

		/// <summary>
		/// 진료메모 데이터를 삭제한다.
		/// </summary>
		/// <param name="cno">환자등록번호</param>
		/// <param name="sno">SNO</param>
		/// <returns></returns>
		Task<int> DeleteAsync(string cno, int sno);

		/// <summary>
		/// 진료메모 데이터를 삽입한다.
		/// </summary>
		/// <param name="patientConsultMemo">진료메모</param>
		/// <returns></returns>
		Task<int> InsertAsync(PatientConsultMemo patientConsultMemo);

		/// <summary>
		/// 진료메모 데이터를 갱신한다.
		/// </summary>
		/// <param name="patientConsultMemo">진료메모</param>
		/// <returns></returns>
		Task<int> UpdateAsync(PatientConsultMemo patientConsultMemo);
	}
}
