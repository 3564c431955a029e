namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// Crystal 보고서 메시지 구분
    /// </summary>
    public enum TMyMsgType
    {
        /// <summary>
        /// No values are given, so members number from 0 in declaration order, and reordering them
        /// changes the stored numbers.
        /// </summary>
        MDbMsg,
        MMsgMsg,
        MConMsg,
        MInfMsg,
        MToolMsg,
        MUbs,
        MChgEnv,
        MShwDis,
    }
}
