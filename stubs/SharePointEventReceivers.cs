// Stand-in for the SharePoint client library, which no registry serves: only what the listener uses.
using System;
using System.Collections.Generic;

namespace Microsoft.SharePoint.Client.EventReceivers
{
    public interface IRemoteEventService
    {
        SPRemoteEventResult ProcessEvent(SPRemoteEventProperties properties);

        void ProcessOneWayEvent(SPRemoteEventProperties properties);
    }

    /// <summary>
    /// This stub's result is empty, unlike the SharePoint class, which carries a status and an
    /// error message for the answer.
    /// </summary>
    public class SPRemoteEventResult
    {
    }

    /// <summary>
    /// The stub holds only the nine one-way item events, unlike SharePoint's enum, which also has
    /// synchronous ones such as ItemAdding.
    /// </summary>
    public enum SPRemoteEventType
    {
        ItemAdded,
        ItemCheckedIn,
        ItemCheckedOut,
        ItemDeleted,
        ItemFileConverted,
        ItemFileMoved,
        ItemUpdated,
        ItemUncheckedOut,
        ItemVersionDeleted
    }

    public class SPRemoteEventProperties
    {
        public SPRemoteEventType EventType { get; set; }
        public int UICultureLCID { get; set; }
        public int CultureLCID { get; set; }
        public SPRemoteItemEventProperties ItemEventProperties { get; set; }
    }

    public class SPRemoteItemEventProperties
    {
        public int ListItemId { get; set; }
        public Dictionary<string, object> BeforeProperties { get; set; }
        public Dictionary<string, object> AfterProperties { get; set; }
        public string AfterUrl { get; set; }
        public string BeforeUrl { get; set; }
        public string UserDisplayName { get; set; }
        public string UserLoginName { get; set; }
        public string WebUrl { get; set; }
        public Guid ListId { get; set; }
        public string ListTitle { get; set; }
        public int CurrentUserId { get; set; }
        public bool IsBackgroundSave { get; set; }
        public bool Versionless { get; set; }
    }
}
