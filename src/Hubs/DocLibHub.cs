using Microsoft.AspNet.SignalR;

namespace TALSAVIK.DocLibPanoptikWeb.Hubs
{
    /// <summary>
    /// The hub whose clients receive the document library events
    /// </summary>
    public class DocLibHub : Hub
    {
    }
}
