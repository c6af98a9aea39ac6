/*
 * Gives the hub's clients one flat object for an item event. It carries the event type under the
 * name DocLibEventType and the two culture ids, with the item properties of
 * SPRemoteItemEventProperties under the same names beside them.
 */
using Microsoft.SharePoint.Client.EventReceivers;
using System;
using System.Collections.Generic;

namespace TALSAVIK.DocLibPanoptikWeb
{
    /// <summary>
    /// Describes an item event of a document library as it is sent to the hub's clients
    /// </summary>
    public class DocLibEvent
    {
        public SPRemoteEventType DocLibEventType { get; set; }
        public int UICultureLCID { get; set; }
        public int CultureLCID { get; set; }
        public int ListItemId { get; set; }
        /// <summary>
        /// A property that nothing sets keeps its default. The dictionaries and strings can be
        /// null, the ids zero and ListId Guid.Empty, and the tests fill in only the type,
        /// ListItemId and ListTitle.
        /// </summary>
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
