/*
 * Window for breaking down shield items. At Start it clones one display item for each configured
 * shield item, sets them in a centred row, then writes the total value of all matching bag items
 * into a label. On a click, the decompose handler reads that total back from the label. If the
 * total is zero it shows a system tip. Otherwise it collects the bag ids of every shield item,
 * sends one request, plays the effect and tween, and closes the window one second later. The label
 * text is the only state the two steps share, so RefreshExp must run before the button can be
 * used.
 */
using System.Collections.Generic;
using UnityEngine;
using Core.Panel;
using MU.Data.Config;
using MU.Manager;
using MU.Define;
using MU.Bag;
using MU.Property;
using MU.Scence.Battle;




// 角色窗口 - 盾灵 - 分解
namespace MU.UI
{
    public class WinShieldDustDecompose : BaseWindow
    {

        public WinShieldDustDecompose()
        {
        }

        [SerializeField]
        private ShieldDustDecomposeItem m_CastItem = null;
        [SerializeField]
        private UILabel m_StarExpLabel = null;

        [SerializeField]
        private GameObject m_Effs = null;
        [SerializeField]
        private UITweener m_ExpTweener = null;
        private List<ShieldDustDecomposeItem> m_castItems = new List<ShieldDustDecomposeItem>();

        override protected void Start()
        {
            base.Start();
            initCastItem();
            RefreshExp();
        }

        private void initCastItem()
        {
            // The serialized item is only a template: it stays hidden, and active clones are made
            // from it.
            m_CastItem.gameObject.SetActive( false );
            List<CItem> items = DBMgr.GetInstance().V_ItemConfigDB.F_GetShieldList();
            //设置所有item的间距相等
            //                       -2
            //       -2            -1                -2
            //       -2  -1         0         2      2
            //       -2  -1    1    2    3    4    5    6    7   8
            
            float origin= -(items.Count-1)/2.0f*125;
            for (int i=0;i<items.Count;i++)
            {
                
                // Each clone is added under the template's own parent, so it sits beside the
                // template.
                GameObject o = NGUITools.AddChild(this.m_CastItem.transform.parent.gameObject, this.m_CastItem.gameObject);
                o.transform.localPosition = new Vector3( origin+i*125, 39); //39代表y方向的局部坐标
                o.SetActive( true );
                ShieldDustDecomposeItem item = o.GetComponent<ShieldDustDecomposeItem>();
                item.F_Refresh( items[i]);
            }
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinShieldDustDecompose;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }


        private void DelayClose()
        {
            OnClickCloseBtn();
        }
        //刷新经验值
        private void RefreshExp()
        {
            List<CItem> items = DBMgr.GetInstance().V_ItemConfigDB.F_GetShieldList();
            int exp = 0;
            for (int i = 0; i < items.Count; i++)
            {
                List<CItemBase> itembaselist = BagMgr.GetInstance().V_BagModel.F_GetItemsByModelID(items[i].q_id);
                for (int j = 0; j < itembaselist.Count; j++)
                {
                    CItemBase itembase = itembaselist[j];
                    if (itembase.V_Cfg == null)
                    {
                        continue;
                    }
                    // An item with an empty value adds nothing. Otherwise its value is multiplied
                    // by its stack count: a value of "5" with a count of 3 adds 15.
                    if (string.IsNullOrEmpty(itembase.V_Cfg.q_value) == false)
                    {
                        exp += int.Parse(itembase.V_Cfg.q_value) * (int)itembase.V_Num;
                    }
                }
            }
            m_StarExpLabel.text = exp.ToString();
        }

        private void PlayExpAnim()
        {
            m_ExpTweener.enabled = true;
            // The tween is reset so that every click replays it from the start.
            m_ExpTweener.ResetToBeginning();
            m_ExpTweener.Play(true);
        }


        public void OnClickDecomposeBtn()
        {
            // This relies on the label holding the integer that RefreshExp wrote.
            int exp = int.Parse(this.m_StarExpLabel.text);
            if (exp == 0)
            {
                CSystemmessage sysmsg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(219013);
                // If the message config is missing, the click does nothing and no tip is shown.
                if (sysmsg != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { sysmsg.q_system_message }, false, true);
                }
                return;
            }
            List<long> itemIds = new List<long>();
            List<CItem> items = DBMgr.GetInstance().V_ItemConfigDB.F_GetShieldList();
            for (int i = 0; i < items.Count; i++)
            {
                List<long> ids = BagMgr.GetInstance().V_BagModel.F_GetItemIdsByModelID(items[i].q_id);
                itemIds.AddRange(ids);
            }
            // The request is sent only when ids were found, but the effect and the delayed close
            // still run either way.
            if (itemIds.Count > 0)
            {
                BattleMgr.GetInstance().V_ShieldNetLogic.F_ReqDustDecompose(itemIds);
            }
            m_Effs.SetActive(true);
            PlayExpAnim();
            // Invoke finds the method by its name as a string, so renaming DelayClose would
            // silently stop the window from closing.
            Invoke("DelayClose", 1f);
        }


    }

}
