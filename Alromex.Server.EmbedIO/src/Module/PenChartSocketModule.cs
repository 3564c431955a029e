using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Net.WebSockets;
using System.Threading.Tasks;
using EmbedIO.WebSockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Alromex.Framework.Common;
using Alromex.Framework.Common.Global.CommonType;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Server.EmbedIO.View;

namespace Alromex.Server.EmbedIO.Module;

/// <summary>
/// The consent socket. Tablets and PCs connect here; every message either way is a SocketMsg in
/// JSON, {"MsgType": "...", "Message": ...}, with MsgType the name (or number) of an enum member.
/// <list type="bullet">
/// <item>Connecting: a client says who it is in the query string of the connection URL, with the
/// names of ConnectedDevice's fields (any case):
/// /socket/penchart?UserId=doctor1&amp;Manufacturer=A1&amp;DeviceName=Tablet. All are optional.
/// The server keeps one ConnectedDevice per connection (ContextId = the connection's id) and
/// answers with Connected, whose Message is that ConnectedDevice, so the client learns its id.</item>
/// <item>Requests (ConsentSocketRequestType): GetConnectedDevices is answered to the asker alone,
/// MsgType "GetConnectedDevices" and Message the other connected clients' ConnectedDevice list,
/// oldest first. OpenConsent goes as OpenConsent to the one client whose ContextId the request's
/// Message names ({"ContextId": "...", ...}). BroadcastNewWaitingList and
/// BroadcastRemoveWaitingList go as AddWaitingList and RemoveWaitingList to every connected client,
/// the sender included.</item>
/// <item>What a request carries besides the target (e.g. the waiting-list entry) is passed on
/// unchanged as the Message of what is sent. Unreadable or unknown messages, and OpenConsent to a
/// client that is not connected, are logged and dropped; the sender gets no answer.</item>
/// </list>
/// </summary>
public class PenChartSocketModule : WebSocketModule
{
    private const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

    /// <summary>
    /// The form that holds this instance in FormMain.PenChartSocketModule.
    /// </summary>
    private readonly FormMain _formMain;

    private readonly ConcurrentDictionary<string, ConnectedDevice> _connectedDevices = new ConcurrentDictionary<string, ConnectedDevice>();

    public PenChartSocketModule(FormMain formMain, string urlPath) : base(urlPath, true)
    {
        _formMain = formMain;
    }

    protected override Task OnClientConnectedAsync(IWebSocketContext context)
    {
        var connectedDevice = new ConnectedDevice
        {
            ContextId = context.Id,
            UserId = GetQueryValue(context.RequestUri, nameof(ConnectedDevice.UserId)),
            Manufacturer = GetQueryValue(context.RequestUri, nameof(ConnectedDevice.Manufacturer)),
            DeviceName = GetQueryValue(context.RequestUri, nameof(ConnectedDevice.DeviceName)),
            ConnectedDateTime = DateTime.Now.ToString(DateTimeFormat, CultureInfo.InvariantCulture)
        };
        _connectedDevices[context.Id] = connectedDevice;
        LogService.Instance.Info($"[Socket] connected: {Describe(connectedDevice)} ({context.RemoteEndPoint})");

        return Send(context, ConsentSocketSendType.Connected.ToString(), connectedDevice);
    }

    protected override Task OnClientDisconnectedAsync(IWebSocketContext context)
    {
        if (_connectedDevices.TryRemove(context.Id, out var connectedDevice))
        {
            LogService.Instance.Info($"[Socket] disconnected: {Describe(connectedDevice)}");
        }

        return Task.CompletedTask;
    }

    protected override Task OnMessageReceivedAsync(IWebSocketContext context, byte[] buffer, IWebSocketReceiveResult result)
    {
        if (result.MessageType != WebSocketMessageType.Text) return Task.CompletedTask;

        var text = Encoding.GetString(buffer);
        SocketMsg? socketMsg;
        try
        {
            socketMsg = JsonConvert.DeserializeObject<SocketMsg>(text);
        }
        catch (JsonException ex)
        {
            LogService.Instance.Error($"[Socket] unreadable message from {context.Id}: {ex.Message}");
            return Task.CompletedTask;
        }

        if (socketMsg == null
            || !Enum.TryParse(socketMsg.MsgType, true, out ConsentSocketRequestType requestType)
            || !Enum.IsDefined(typeof(ConsentSocketRequestType), requestType))
        {
            LogService.Instance.Error($"[Socket] unknown message type from {context.Id}: {socketMsg?.MsgType}");
            return Task.CompletedTask;
        }

        switch (requestType)
        {
            case ConsentSocketRequestType.GetConnectedDevices:
                return Send(context, ConsentSocketRequestType.GetConnectedDevices.ToString(), GetConnectedDevices(context.Id));

            case ConsentSocketRequestType.OpenConsent:
                return OpenConsent(context, socketMsg.Message);

            case ConsentSocketRequestType.BroadcastNewWaitingList:
                return Broadcast(ConsentSocketSendType.AddWaitingList.ToString(), socketMsg.Message);

            case ConsentSocketRequestType.BroadcastRemoveWaitingList:
                return Broadcast(ConsentSocketSendType.RemoveWaitingList.ToString(), socketMsg.Message);

            default:
                return Task.CompletedTask;
        }
    }

    private Task OpenConsent(IWebSocketContext sender, object message)
    {
        var contextId = AsObject(message)?.GetValue(nameof(ConnectedDevice.ContextId), StringComparison.OrdinalIgnoreCase)?.ToString();
        var target = string.IsNullOrEmpty(contextId)
            ? null
            : ActiveContexts.FirstOrDefault(c => c.Id == contextId);
        if (target == null)
        {
            LogService.Instance.Error($"[Socket] OpenConsent from {sender.Id}: no connected client '{contextId}'");
            return Task.CompletedTask;
        }

        return Send(target, ConsentSocketSendType.OpenConsent.ToString(), message);
    }

    /// <summary>
    /// The other clients, in the order they connected.
    /// </summary>
    private ConnectedDevice[] GetConnectedDevices(string exceptContextId)
    {
        return _connectedDevices.Values
            .Where(d => d.ContextId != exceptContextId)
            .OrderBy(d => DateTime.ParseExact(d.ConnectedDateTime, DateTimeFormat, CultureInfo.InvariantCulture))
            .ThenBy(d => d.ContextId, StringComparer.Ordinal)
            .ToArray();
    }

    private Task Send(IWebSocketContext context, string msgType, object message)
    {
        return SendAsync(context, Serialize(msgType, message));
    }

    private Task Broadcast(string msgType, object message)
    {
        return BroadcastAsync(Serialize(msgType, message));
    }

    private static string Serialize(string msgType, object message)
    {
        return JsonConvert.SerializeObject(new SocketMsg { MsgType = msgType, Message = message });
    }

    /// <summary>
    /// A Message read from JSON is a JObject; a JSON object sent as a string arrives as a string and is read too.
    /// </summary>
    private static JObject? AsObject(object message)
    {
        switch (message)
        {
            case JObject jObject:
                return jObject;
            case string text:
                try
                {
                    return JToken.Parse(text) as JObject;
                }
                catch (JsonException)
                {
                    return null;
                }
            default:
                return null;
        }
    }

    private static string? GetQueryValue(Uri uri, string key)
    {
        var query = uri?.Query;
        if (string.IsNullOrEmpty(query)) return null;

        foreach (var pair in query.TrimStart('?').Split('&'))
        {
            var separator = pair.IndexOf('=');
            var name = Uri.UnescapeDataString((separator < 0 ? pair : pair.Substring(0, separator)).Replace('+', ' '));
            if (!string.Equals(name, key, StringComparison.OrdinalIgnoreCase)) continue;

            return separator < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(separator + 1).Replace('+', ' '));
        }

        return null;
    }

    private static string Describe(ConnectedDevice connectedDevice)
    {
        return $"{connectedDevice.ContextId} {connectedDevice.DeviceName}({connectedDevice.Manufacturer}) user {connectedDevice.UserId}";
    }
}
