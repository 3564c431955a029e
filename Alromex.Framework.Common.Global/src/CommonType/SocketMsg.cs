/*
 * Pairs a type string with an untyped payload object, so receivers must cast Message themselves.
 */
namespace Alromex.Framework.Common.Global.CommonType
{
    public class SocketMsg
    {
        public string MsgType { get; set; }
        public object Message { get; set; }
    }
}
