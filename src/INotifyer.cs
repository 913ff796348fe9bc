using System.Collections.Generic;

namespace MVC.interfaces
{
    public interface INotifyer
    {
        void sendNotification(uint notifyId);
        void sendNotification(uint notifyId, object body);
    }

    public interface INotification
    {
        uint notifyId { get; }
        object body { get; }
    }

    /// <summary>
    /// Binds a view to the notifications it handles; the Gate keys it by id.
    /// </summary>
    public abstract class ViewMediator
    {
        public uint id { get; private set; }
        protected object _viewComponent;

        protected ViewMediator(uint id, object viewComponent)
        {
            this.id = id;
            _viewComponent = viewComponent;
        }

        public abstract IList<uint> listReferNotification();

        public abstract void handleNotification(INotification notification);
    }
}
