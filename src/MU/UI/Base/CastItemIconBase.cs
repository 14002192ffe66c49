/*
 * Shows an item icon's owned count against a required count, and colours the owned number red when
 * it falls short. Item-change events are subscribed in Start and unsubscribed in OnDestroy. A
 * change triggers a recount only when its model id matches this icon's. F_SetNeedNum stores the
 * requirement and recounts at once.
 */
using UnityEngine;
using MU.Define;
using MU.Bag;
using MU.Manager;

namespace MU.UI.Base {
    public class CastItemIconBase : ItemIconBase {
        
        protected int                               m_Num;
        protected int                               m_NeedNum;

        public CastItemIconBase() {}

        protected override void Start() {
            base.Start();

            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), this.OnItemChange);
        }

        protected override void OnDestroy() {
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), this.OnItemChange);

            base.OnDestroy();
        }

        protected virtual void RefreshNum() {
            var vlabel = string.Empty;
            m_Num = BagMgr.GetInstance().V_BagModel.F_GetItemCount(this.V_ModelId);

            // For example, owning 3 with 5 needed gives "[ff0000]3[-]/5", and owning 5 gives plain
            // "5/5".
            if(m_Num < m_NeedNum) {
                vlabel = string.Format("[ff0000]{0}[-]/{1}", m_Num, m_NeedNum);
            } else {
                vlabel = string.Format("{0}/{1}", m_Num, m_NeedNum);
            }
            m_NumLabel.text = vlabel;
        }

        /// <summary>
        /// Setting V_Num or V_NeedNum does not update the label.
        /// </summary>
        public int V_Num { get {return m_Num;} set{m_Num = value;} }

        public int V_NeedNum {get{return m_NeedNum;} set{m_NeedNum = value;} }

        public void F_SetNeedNum(int needNum) {
            this.m_NeedNum = needNum;
            this.RefreshNum();                      
        }

        public bool F_IsNumEnough() {
            // This uses the cached count from the last RefreshNum, not a fresh bag lookup.
            return m_Num >= m_NeedNum;
        }

        private void OnItemChange(params object[] args) {
            // Inactive icons ignore changes, so their count changes only on a later RefreshNum.
            if(!gameObject.activeSelf) {
                return;
            }

            // The changed item's model id is read from the third argument, and shorter payloads
            // are ignored.
            if(args.Length > 2) {
                int modelId = (int)args[2];

                if(modelId == this.V_ModelId) {
                    this.RefreshNum();
                }
            }
        }
        #region need tips
        public override void F_ShowTips() {
            if(m_Cfg != null) {
                var item = new Property.CPackItem(this.m_Cfg);
                UtilTip.F_ShowTip(item, EM_ItemTipType.WaysForAchieving);
            }
        }     

        #endregion
    }
}
