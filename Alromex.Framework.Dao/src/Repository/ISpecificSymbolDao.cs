using System.Collections.Generic;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
	/// <summary>
	/// 특수기호 Client 인터페이스
	/// </summary>
	public interface ISpecificSymbolDao : IDao
	{
		/// <summary>
		/// 특수기호 목록을 조회한다.
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
		IEnumerable<SpecificSymbol> GetSpecificSymbols(string file);
	}
}
