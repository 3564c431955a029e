// Stand-in for the EmbedIO web server library (not served for net48): the server's state, the StateChanged
// event's arguments and handler type (Server.cs logs e.NewState).
using System;

namespace EmbedIO
{
    public enum WebServerState
    {
        Created,
        Loading,
        Listening,
        Stopped,
    }

    public sealed class WebServerStateChangedEventArgs : EventArgs
    {
        public WebServerStateChangedEventArgs(WebServerState oldState, WebServerState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public WebServerState OldState { get; }

        public WebServerState NewState { get; }
    }

    public delegate void WebServerStateChangedEventHandler(object sender, WebServerStateChangedEventArgs e);
}
