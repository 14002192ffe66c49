using System;

namespace Core.MVC
{
    /// <summary>
    /// Data holder of one game area. Its events are named model name + event enum name, so
    /// the same enum member on two models never collides; views bind to them through
    /// View.Init(model) and View.BindModel(evt, handler).
    /// </summary>
    public class Model : Notifier
    {
        /// <summary>
        /// Prefix of this model's event names (callers build "GetModelName() + evt" themselves).
        /// </summary>
        public virtual string GetModelName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Tells every handler bound to pEvent on this model that its data changed.
        /// </summary>
        public void Refresh(Enum pEvent, params object[] pArgs)
        {
            RaiseEvent(GetModelName() + pEvent, pArgs);
        }

        public void AddEventHandlerEx(Enum pEvent, StandardDelegate pHandler)
        {
            AddEventHandler(GetModelName() + pEvent, pHandler);
        }

        public void RemoveEventHandleEx(Enum pEvent, StandardDelegate pHandler)
        {
            RemoveEventHandler(GetModelName() + pEvent, pHandler);
        }
    }
}
