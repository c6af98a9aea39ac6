/*
 * Receives SharePoint remote events and relays item events to every connected SignalR client. The
 * synchronous ProcessEvent returns a new default result without looking at the event.
 * ProcessOneWayEvent has CreateDocLibEvent copy the event's culture, item, list, user and URL
 * details into a DocLibEvent. It then sends that object, for nine item event types, through the
 * DocLibHub context to all clients. No state is kept between calls.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.SharePoint.Client.EventReceivers;
using TALSAVIK.DocLibPanoptikWeb.Hubs;
using System.Linq;

namespace TALSAVIK.DocLibPanoptikWeb
{
    /// <summary>
    /// Provides the remote event receiver responsible for listening to all item capable remote events 
    /// </summary>
    public class PanoptikRemoteEventListener : IRemoteEventService
    {
        /// <summary>
        /// Absorbes remote events that are triggered within the syncronised context
        /// </summary>
        public SPRemoteEventResult ProcessEvent(SPRemoteEventProperties properties)
        {
            // The properties are not read, so nothing about the item or the result's status
            // depends on the incoming event.
            SPRemoteEventResult result = new SPRemoteEventResult();

            return result;
        }

        /// <summary>
        /// Processes remote events that are triggered out side of the syncronised context
        /// </summary>
        public void ProcessOneWayEvent(SPRemoteEventProperties properties)
        {
            // The DocLibEvent carries the raw event type, which is why the switch below can filter
            // on it directly.
            var docLibEvent = CreateDocLibEvent(properties);

            if (docLibEvent != null)
            {
                // The hub context is taken from GlobalHost because this class is not a hub itself;
                // this lets code outside a hub reach the hub's connected clients.
                var hubContext = GlobalHost.ConnectionManager.GetHubContext<DocLibHub>();

                // Each listed type sends the same payload; an event of any type not listed here,
                // such as a list or app event, is dropped without any message going out.
                switch (docLibEvent.DocLibEventType)
                {
                    case SPRemoteEventType.ItemAdded:
                        // Clients.All is dynamic, so the method name receiveDocLibEvent is
                        // resolved at runtime and sent by name; renaming it here needs the same
                        // rename wherever clients handle it.
                        hubContext.Clients.All.receiveDocLibEvent(docLibEvent);
                        break;
                    case SPRemoteEventType.ItemCheckedIn:
                        hubContext.Clients.All.receiveDocLibEvent(docLibEvent);
                        break;
                    case SPRemoteEventType.ItemCheckedOut:
                        hubContext.Clients.All.receiveDocLibEvent(docLibEvent);
                        break;
                    case SPRemoteEventType.ItemDeleted:
                        hubContext.Clients.All.receiveDocLibEvent(docLibEvent);
                        break;
                    case SPRemoteEventType.ItemFileConverted:
                        hubContext.Clients.All.receiveDocLibEvent(docLibEvent);
                        break;
                    case SPRemoteEventType.ItemFileMoved:
                        hubContext.Clients.All.receiveDocLibEvent(docLibEvent);
                        break;
                    case SPRemoteEventType.ItemUpdated:
                        hubContext.Clients.All.receiveDocLibEvent(docLibEvent);
                        break;
                    case SPRemoteEventType.ItemUncheckedOut:
                        hubContext.Clients.All.receiveDocLibEvent(docLibEvent);
                        break;  
                    case SPRemoteEventType.ItemVersionDeleted:
                        hubContext.Clients.All.receiveDocLibEvent(docLibEvent);
                        break;
                } 
            }
        }

        private DocLibEvent CreateDocLibEvent(SPRemoteEventProperties properties)
        {
            DocLibEvent docLibEvent = null;

            var isAsyncEvent = Constants.ListItemAsyncRemoteEvents.FirstOrDefault(p => p == properties.EventType);

            bool isListItemEvent = true;
            if (isListItemEvent)
            {
                // Every item field is read from properties.ItemEventProperties, so if that is null
                // a NullReferenceException is thrown here and nothing is broadcast.
                docLibEvent = new DocLibEvent()
                {
                    DocLibEventType = properties.EventType,
                    UICultureLCID = properties.UICultureLCID,
                    CultureLCID = properties.CultureLCID,
                    ListItemId = properties.ItemEventProperties.ListItemId,
                    BeforeProperties = properties.ItemEventProperties.BeforeProperties,
                    AfterProperties = properties.ItemEventProperties.AfterProperties,
                    AfterUrl = properties.ItemEventProperties.AfterUrl,
                    BeforeUrl = properties.ItemEventProperties.BeforeUrl,
                    UserDisplayName = properties.ItemEventProperties.UserDisplayName,
                    UserLoginName = properties.ItemEventProperties.UserLoginName,
                    WebUrl = properties.ItemEventProperties.WebUrl,
                    ListId = properties.ItemEventProperties.ListId,
                    ListTitle = properties.ItemEventProperties.ListTitle,
                    CurrentUserId = properties.ItemEventProperties.CurrentUserId,
                    IsBackgroundSave = properties.ItemEventProperties.IsBackgroundSave,
                    Versionless = properties.ItemEventProperties.Versionless
                };
            }
                     
            return docLibEvent;
        }
    }
}
