using System.Windows.Forms;
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Common.Global.CommonType
{
    /// <summary>
    /// Delegate Event - 공통 이벤트
    /// </summary>
    public class Delegate
    {
        #region DocumentMessage

        /// <summary>
        /// 배제의증 항목 색상 변경 Delegate
        /// </summary>
        /// <param name="sender">기본객체</param>
        /// <param name="userCode">기호(userCode)</param>
        /// <param name="type">Rule Enum</param>
        public delegate void AppendDiseaseDelegate(object sender, string userCode, 배제의증구분 type);

        /// <summary>
        /// MX999 추천항목 색상 변경 Delegate
        /// </summary>
        /// <param name="sender">기본객체</param>
        /// <param name="mx999">기호(mx999)</param>
        public delegate void AppendMX999Delegate(object sender, string mx999);

        /// <summary>
        /// 증상 항목 색상 변경 Delegate
        /// </summary>
        /// <param name="sender">기본객체</param>
        /// <param name="symptom">증상</param>
        public delegate void AppendSymptomDelegate(object sender, string symptom);

        #endregion

        #region Tray

        /// <summary>
        /// 환경설정 변경 Delegate
        /// </summary>
        /// <param name="envConfigJson">EnvConfigModel Json string</param>
        public delegate void EnvConfigChangeDelegate(string envConfigJson);

        /// <summary>
        /// 파일변경 Delegate
        /// </summary>
        public delegate void UpdateFileChangeDelegate();

        #endregion
        #region Usability

        /// <summary>
        /// 컨트롤에 대한 사용빈도(자릿수) 저장을 위한 Delegate
        /// </summary>
        /// <param name="control">Control 객체</param>
        /// <param name="action">Keyword</param>
        public delegate void UsabilityEventDelegate(Control control, string action);

        #endregion  
    }
}
