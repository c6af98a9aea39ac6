// Does SharePoint's part: sends the listener a one-way item event for each argument EventType:ListItemId:ListTitle,
// and prints each message that the hub sends its clients.
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.SharePoint.Client.EventReceivers;
using Newtonsoft.Json;
using System;

namespace TALSAVIK.DocLibPanoptikWeb.Example
{
    public class Printer : HubPipelineModule
    {
        protected override bool OnBeforeOutgoing(IHubOutgoingInvokerContext context)
        {
            Console.WriteLine(context.Invocation.Method + " " + JsonConvert.SerializeObject(context.Invocation.Args));
            return true;
        }

        public static void Main(string[] args)
        {
            GlobalHost.HubPipeline.AddModule(new Printer());
            foreach (var part in args)
            {
                var p = part.Split(':');
                var item = new SPRemoteItemEventProperties { ListItemId = int.Parse(p[1]), ListTitle = p[2] };
                var type = (SPRemoteEventType)Enum.Parse(typeof(SPRemoteEventType), p[0]);
                new PanoptikRemoteEventListener().ProcessOneWayEvent(new SPRemoteEventProperties { EventType = type, ItemEventProperties = item });
            }
        }
    }
}
