using System;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// Enum of Consent Socket request type
    /// </summary>
    public enum ConsentSocketRequestType
    {
        /// <summary>
        /// Members after None number on from it implicitly, so inserting a member shifts every
        /// later value.
        /// </summary>
        None = 0,
        GetConnectedDevices,
        OpenConsent,
        BroadcastNewWaitingList,
        BroadcastRemoveWaitingList
    }
}
