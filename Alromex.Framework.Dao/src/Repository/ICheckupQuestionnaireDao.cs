/*
 * Declares reads and writes of CheckupQuestionnaire records keyed by checkup id and questionnaire
 * type. Several reads come in both blocking and awaitable forms.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Alromex.Framework.Dao.Model.Checkup;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository.Base;

namespace Alromex.Framework.Dao.Repository
{
    public interface ICheckupQuestionnaireDao : IDao
    {
        Task<IEnumerable<CheckupQuestionnaire>> GetCheckupQuestionnairesAsync(int checkupId);
        IEnumerable<CheckupQuestionnaire> GetCheckupQuestionnaires(int checkupId);
        /// <summary>
        /// The array overload has no awaitable form.
        /// </summary>
        IEnumerable<CheckupQuestionnaire> GetCheckupQuestionnaires(int[] checkupIds);
        Task<CheckupQuestionnaire> GetCheckupQuestionnaireAsync(int checkupId, int questionnaireType);
        CheckupQuestionnaire GetCheckupQuestionnaire(int checkupId, int questionnaireType);
        /// <summary>
        /// This read by id returns a Task although its name has no Async suffix, while its
        /// two-argument overload blocks.
        /// </summary>
        Task<CheckupQuestionnaire> GetCheckupQuestionnaire(int id);
        /// <summary>
        /// Insert and update answer bool, while both deletes answer int.
        /// </summary>
        Task<bool> InsertAsync(CheckupQuestionnaire checkupQuestionnaire);
        Task<bool> UpdateAsync(CheckupQuestionnaire checkupQuestionnaire);
        Task<int> DeleteAsync(int id);
        Task<int> DeleteAllAsync(int checkupId);
    }
}
