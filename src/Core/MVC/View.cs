using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core.MVC
{
    /// <summary>
    /// Base of every UI view. Init(model) chooses the model that the following BindModel calls
    /// bind to; a BindModel made before the first Init waits and binds to the model Init chooses
    /// (MainUIBtns binds its buttons first). Each binding is remembered, so UnBindModel finds its model even after Init
    /// chose another one, and whatever is still bound is unbound when the view is destroyed or
    /// reset for the pool.
    /// </summary>
    public class View : BaseMonoBehaviour
    {
        private class Binding
        {
            public Model m_Model;
            public string m_Event;
            public Notifier.StandardDelegate m_Handler;
        }

        /// <summary>
        /// The model chosen by the last Init.
        /// </summary>
        protected Model _bindModel;

        private List<Binding> m_Bindings = new List<Binding>();

        /// <summary>
        /// True once the view's content has been loaded (tab panels load late).
        /// </summary>
        [NonSerialized]
        public bool V_Isloaded = false;

        /// <summary>
        /// Prefab the view was made from; the pool hands a view back out by this path.
        /// </summary>
        [NonSerialized]
        public string V_PrefabPath = string.Empty;

        public Model V_BindModel
        {
            get { return _bindModel; }
        }

        public virtual void Init(Model pModel)
        {
            _bindModel = pModel;
            if (pModel == null)
            {
                return;
            }
            for (int i = 0; i < m_Bindings.Count; i++)
            {
                Binding b = m_Bindings[i];
                if (b.m_Model == null)
                {
                    b.m_Model = pModel;
                    b.m_Event = pModel.GetModelName() + b.m_Event;
                    pModel.AddEventHandler(b.m_Event, b.m_Handler);
                }
            }
        }

        // The typed form some views call (Init<ActivityModel>(...)): same as Init(model).
        public void Init<T>(T pModel) where T : Model
        {
            Init((Model)pModel);
        }

        public void BindModel(Enum pEvent, Notifier.StandardDelegate pHandler)
        {
            string evt = _bindModel == null ? pEvent.ToString() : _bindModel.GetModelName() + pEvent;
            for (int i = 0; i < m_Bindings.Count; i++)
            {
                Binding b = m_Bindings[i];
                if (b.m_Model == _bindModel && b.m_Event == evt && b.m_Handler == pHandler)
                {
                    return;
                }
            }
            if (_bindModel != null)
            {
                _bindModel.AddEventHandler(evt, pHandler);
            }
            m_Bindings.Add(new Binding { m_Model = _bindModel, m_Event = evt, m_Handler = pHandler });
        }

        public void UnBindModel(Enum pEvent, Notifier.StandardDelegate pHandler)
        {
            string evtName = pEvent.ToString();
            for (int i = m_Bindings.Count - 1; i >= 0; i--)
            {
                Binding b = m_Bindings[i];
                if (b.m_Handler == pHandler && b.m_Event == (b.m_Model == null ? evtName : b.m_Model.GetModelName() + evtName))
                {
                    if (b.m_Model != null)
                    {
                        b.m_Model.RemoveEventHandler(b.m_Event, b.m_Handler);
                    }
                    m_Bindings.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Removes every binding this view still holds.
        /// </summary>
        protected void UnBindAllModel()
        {
            for (int i = 0; i < m_Bindings.Count; i++)
            {
                if (m_Bindings[i].m_Model != null)
                {
                    m_Bindings[i].m_Model.RemoveEventHandler(m_Bindings[i].m_Event, m_Bindings[i].m_Handler);
                }
            }
            m_Bindings.Clear();
        }

        /// <summary>
        /// Called by EntityPool before the view is hidden in the pool: it no longer listens to
        /// any model and counts as not loaded.
        /// </summary>
        public virtual void F_Reset()
        {
            UnBindAllModel();
            V_Isloaded = false;
        }

        protected override void Awake()
        {
            base.Awake();
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDestroy()
        {
            UnBindAllModel();
        }
    }
}
