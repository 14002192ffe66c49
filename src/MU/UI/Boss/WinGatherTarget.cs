/*
 * Window listing cross-server ladder tasks, each in a prefab slot with a reward icon, description,
 * progress bar and claim button. Refresh hands up to three tasks to refreshTask. refreshTask reads
 * the task's config for text and reward and sets the button state from the task status. Clicking a
 * claimable button sends a reward request for that task's qid.
 */
using UnityEngine;
using System.Collections.Generic;
using MU.UI;
using MU.UI.Boss;
using MU.UI.Base;
using MU.Define;
using Core.Panel;
using MU.Manager;
using MU.Data.Config;
using MU.Data.Net;
using MU.Scence.Battle;
namespace MU.UI.Boss
{
    public class WinGatherTarget : BaseWindow
    {
        #region ctor
        public WinGatherTarget()
        {

        }
        #endregion

        [SerializeField]
        UILabel m_money1;

        [SerializeField]
        UILabel m_money2;

        static EventDelegate.Callback cue;

        public void Refresh(List<LadderTask> tasks)
        {
            // Slots are children named Center/1 to Center/3, and tasks past the third are ignored.
            int index = 1;
            foreach (LadderTask data in tasks)
            {
                if (index > 3)
                    return;
                string path = string.Format("Center/{0}", index);
                GameObject parent = transform.FindChild(path).gameObject;
                if (parent)
                {
                    refreshTask(parent, data);
                }
                index++;
            }
        }

        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinGatherTarget;
        }

        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }

        void refreshTask(GameObject parent, LadderTask data)
        {
            ItemIconBase mIcon = parent.GetComponentInChildren<ItemIconBase>(true);
            if (mIcon)
            {
                // The icon shows the same fixed item with count 1. When the config entry is found,
                // its reward then replaces the count text.
                mIcon.F_Refresh(100034);
                mIcon.F_SetBind(false);
                mIcon.F_SetNum(1);
            }
            CLadderTask info = DBMgr.GetInstance().V_CrossServerConfigDB.getCLadderTask(data.qid);
            if (info != null)
            {
                parent.transform.FindChild("target").GetComponent<UILabel>().text = info.q_des;
                if (mIcon)
                {
                    mIcon.F_SetNumTxt(info.q_reward);
                }
            }
            UISlider mSlider = parent.GetComponentInChildren<UISlider>(true);
            if (mSlider)
            {
                // The cast to float makes 3 of 10 give 0.3 rather than integer 0. A totality of 0
                // yields NaN or infinity instead of an exception.
                mSlider.value = data.progress / (float)data.totality;
            }
            parent.transform.FindChild("slider/progress").GetComponent<UILabel>().text = string.Format("{0}/{1}", data.progress, data.totality);
            bool lightbg = false;
            UIButton mButton = parent.transform.GetComponentInChildren<UIButton>(true);
            if (mButton)
            {
                // The button's name carries the qid, so the shared click handler can recover which
                // task was clicked from UIButton.current.
                mButton.transform.name = data.qid.ToString();
                // Cleared first so repeated refreshes don't stack handlers that would send
                // duplicate requests.
                mButton.onClick.Clear();
                EventDelegate.Add(mButton.onClick, () =>
                {
                    if (UIButton.current != null)
                    {
                        CrossServerMgr.GetInstance().V_NetLogic.ReqLadderTaskRewardMessage(int.Parse(UIButton.current.name));
                    }
                });
                // Status 2 is the only state in which the button takes clicks and shows the red
                // dot and bright background. Status 3 switches the label text, and any other
                // status uses the other label.
                mButton.transform.GetComponent<BoxCollider>().enabled = data.status == 2;
                mButton.transform.FindChild("Label").GetComponent<UILabel>().text = data.status == 3 ? Localization.Get("design_CrossServer_6") : Localization.Get("design_CrossServer_7");
                mButton.transform.FindChild("redicon").gameObject.SetActive(data.status == 2);
                mButton.transform.FindChild("Background").gameObject.SetActive(data.status == 2);
                if (data.status == 2)
                {
                    lightbg = true;
                }
                mButton.transform.FindChild("Background2").gameObject.SetActive(data.status != 2);

                mButton.transform.FindChild("Label").GetComponent<UILabel>().effectColor = data.status == 2 ? new Color32(30, 60, 1, 255) : new Color32(46, 25, 1, 255);
            }
        }


    }
}
