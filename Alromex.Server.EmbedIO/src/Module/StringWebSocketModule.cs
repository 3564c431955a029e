using System.Net.WebSockets;
using System.Threading.Tasks;
using EmbedIO.WebSockets;
using Alromex.Framework.Common;

namespace Alromex.Server.EmbedIO.Module;

/// <summary>
/// A relay for plain text (procedure changes): a text message one client sends goes unchanged to
/// every other client connected at this path. Nothing is kept and nothing is sent back to the
/// sender; binary messages are ignored.
/// </summary>
public class StringWebSocketModule : WebSocketModule
{
    public StringWebSocketModule(string urlPath) : base(urlPath, true)
    {
    }

    protected override Task OnMessageReceivedAsync(IWebSocketContext context, byte[] buffer, IWebSocketReceiveResult result)
    {
        if (result.MessageType != WebSocketMessageType.Text) return Task.CompletedTask;

        var message = Encoding.GetString(buffer);
        return BroadcastAsync(message, other => other.Id != context.Id);
    }

    protected override Task OnClientConnectedAsync(IWebSocketContext context)
    {
        LogService.Instance.Info($"[Socket] {context.RequestUri.AbsolutePath} connected: {context.Id} ({context.RemoteEndPoint})");
        return Task.CompletedTask;
    }

    protected override Task OnClientDisconnectedAsync(IWebSocketContext context)
    {
        LogService.Instance.Info($"[Socket] {context.RequestUri.AbsolutePath} disconnected: {context.Id}");
        return Task.CompletedTask;
    }
}
