/*
 * Outcome codes: None is zero and Success is 1, then DidNot and Fail pairs for the schema and
 * table steps.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum ToolExecutionResultTypes
    {
        None = 0,
        Success = 1,
        DidNotChangeSchema = 2,
        DidNotFillTable = 3,
        FailChangeSchema = 4,
        FailFillTable = 5,
    }
}
