/*
 * Checks the listener by recording every message the hubs send out through a hub pipeline module.
 * Each one-way item event must reach all clients as one DocLibEvent, and a synchronous event must
 * be answered without sending anything. Both tests clear the shared static list first. That first
 * touch of Sent also runs its static constructor, so the recorder is in the pipeline before the
 * listener sends.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.SharePoint.Client.EventReceivers;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace TALSAVIK.DocLibPanoptikWeb.Tests
{
    /// <summary>
    /// Records what the hubs send
    /// </summary>
    public class Sent : HubPipelineModule
    {
        public static readonly List<ClientHubInvocation> All = new List<ClientHubInvocation>();

        static Sent()
        {
            // A static constructor runs once per process, so the module is added a single time
            // however many tests touch Sent.
            GlobalHost.HubPipeline.AddModule(new Sent());
        }

        protected override bool OnBeforeOutgoing(IHubOutgoingInvokerContext context)
        {
            All.Add(context.Invocation);
            // Returning true lets the outgoing call go on to the clients after it is recorded.
            return true;
        }
    }

    public class PanoptikRemoteEventListenerTests
    {
        private static SPRemoteEventProperties Properties(SPRemoteEventType eventType)
        {
            var item = new SPRemoteItemEventProperties { ListItemId = 7, ListTitle = "Documents" };
            return new SPRemoteEventProperties { EventType = eventType, ItemEventProperties = item };
        }

        [Fact]
        public void EachOneWayItemEventIsSentToAllClients()
        {
            Sent.All.Clear();
            foreach (var eventType in Constants.ListItemAsyncRemoteEvents)
            {
                new PanoptikRemoteEventListener().ProcessOneWayEvent(Properties(eventType));
            }

            Assert.All(Sent.All, m => Assert.Equal("DocLibHub.receiveDocLibEvent", m.Hub + "." + m.Method));
            // Single throws unless each message carries exactly one argument, and the cast needs
            // that argument to be the DocLibEvent object itself.
            var sent = Sent.All.Select(m => (DocLibEvent)m.Args.Single()).ToArray();
            // Comparing whole arrays also checks the count, which the Assert.All above cannot do
            // since it passes on an empty list. Nine event types in must give exactly nine
            // messages, one per event, in the order they were sent.
            Assert.Equal(Constants.ListItemAsyncRemoteEvents, sent.Select(e => e.DocLibEventType).ToArray());
            Assert.All(sent, e => Assert.Equal("7 Documents", e.ListItemId + " " + e.ListTitle));
        }

        [Fact]
        public void SynchronousEventIsAnsweredAndSendsNothing()
        {
            Sent.All.Clear();
            Assert.NotNull(new PanoptikRemoteEventListener().ProcessEvent(Properties(SPRemoteEventType.ItemUpdated)));
            Assert.Empty(Sent.All);
        }
    }
}
