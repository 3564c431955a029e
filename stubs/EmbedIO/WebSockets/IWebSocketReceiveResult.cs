// Stand-in for the EmbedIO web server library (not served for net48): what OnMessageReceivedAsync gets besides the
// message bytes. Messages are delivered whole (fragments joined), so EndOfMessage is always true.
using System.Net.WebSockets;

namespace EmbedIO.WebSockets
{
    public interface IWebSocketReceiveResult
    {
        /// <summary>Length of the message in bytes (equals the buffer's length).</summary>
        int Count { get; }

        bool EndOfMessage { get; }

        /// <summary>Text (UTF-8) or Binary.</summary>
        WebSocketMessageType MessageType { get; }
    }
}
