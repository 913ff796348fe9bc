using System.Collections.Generic;
using MVC.interfaces;

namespace MVC.entrance.gate
{
    /// <summary>
    /// The notification hub: a notification reaches every registered mediator whose
    /// listReferNotification holds its id. Mediators are keyed by their own id, so registering an id
    /// again replaces the older mediator.
    /// </summary>
    public class Gate : INotifyer
    {
        public static readonly Gate instance = new Gate();

        private readonly Dictionary<uint, ViewMediator> mediators = new Dictionary<uint, ViewMediator>();

        public void registerMediator(ViewMediator mediator)
        {
            mediators[mediator.id] = mediator;
        }

        public void removeMediator(uint id)
        {
            mediators.Remove(id);
        }

        public void sendNotification(uint notifyId)
        {
            sendNotification(notifyId, null);
        }

        public void sendNotification(uint notifyId, object body)
        {
            INotification notification = new Notification(notifyId, body);
            // A handler may register or remove mediators, so the walk goes over a copy.
            foreach (ViewMediator mediator in new List<ViewMediator>(mediators.Values))
            {
                if (mediator.listReferNotification().Contains(notifyId))
                {
                    mediator.handleNotification(notification);
                }
            }
        }

        private class Notification : INotification
        {
            public Notification(uint notifyId, object body)
            {
                this.notifyId = notifyId;
                this.body = body;
            }

            public uint notifyId { get; private set; }
            public object body { get; private set; }
        }
    }
}
