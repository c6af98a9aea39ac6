/*
 * Holds the nine item event types that SharePoint delivers one way. The tests pass each one to the
 * listener in this order and compare the event types sent to the hub's clients against this array,
 * so reordering it changes what they expect.
 */
using Microsoft.SharePoint.Client.EventReceivers;

namespace TALSAVIK.DocLibPanoptikWeb
{
    public static class Constants
    {
        /// <summary>
        /// The item events that SharePoint sends one way
        /// </summary>
        public static readonly SPRemoteEventType[] ListItemAsyncRemoteEvents =
        {
            SPRemoteEventType.ItemAdded,
            SPRemoteEventType.ItemCheckedIn,
            SPRemoteEventType.ItemCheckedOut,
            SPRemoteEventType.ItemDeleted,
            SPRemoteEventType.ItemFileConverted,
            SPRemoteEventType.ItemFileMoved,
            SPRemoteEventType.ItemUpdated,
            SPRemoteEventType.ItemUncheckedOut,
            SPRemoteEventType.ItemVersionDeleted
        };
    }
}
