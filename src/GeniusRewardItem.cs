/*
 * Shows a reward item icon that can switch between two background sizes, toggle an effect object
 * and a second object, and fill itself from a reward string. F_RefreshItem splits the string into
 * comma-separated entries of underscore-separated fields and passes each entry that fits the given
 * job to the base class's F_Refresh, F_SetNum and F_SetBind.
 */
using UnityEngine;
public class GeniusRewardItem : MU.UI.Base.ItemIconBase
{
	[UnityEngine.SerializeField]
    private UnityEngine.GameObject m_MageObj;
	[UnityEngine.SerializeField]
    private UISprite m_spbg;
	[UnityEngine.SerializeField]
    private UnityEngine.GameObject m_objEffect;
    public GeniusRewardItem()
    {
    }
    /// <summary>
    /// True gives the 82x82 sprite; false gives the 106x96 sprite.
    /// </summary>
    public void F_SetComonBg(bool iscommon)
    {
        if (iscommon)
        {
            this.m_spbg.spriteName = "chongzhixg_0005";
            this.m_spbg.width = 82;
            this.m_spbg.height = 82;
        }
        else
        {
            this.m_spbg.spriteName = "chongzhixg_0013";
            this.m_spbg.width = 106;
            this.m_spbg.height = 96;
        }
    }
    public void F_SetEffectShow(bool isshow)
    {
        if (this.m_objEffect != null)
        {
            this.m_objEffect.SetActive(isshow);
        }
    }
    public void F_SetmMageObjActive(bool pB = false)
    {
        if (this.m_MageObj != null)
        {
            this.m_MageObj.SetActive(pB);
        }
    }
    /// <summary>
    /// Each fitting entry overwrites the one before, so the icon keeps the last fitting entry. An
    /// entry with fewer than four fields throws. For example, a fitting "101_5_1_x" gives item 101,
    /// count 5 and bound.
    /// </summary>
    public void F_RefreshItem(string rewardst, int job)
    {
        string[] arr = rewardst.Split(new char[]
        {
            ','
        });
        for (int i = 0; i < arr.Length; i++)
        {
            string[] carr = arr[i].Split(new char[]
            {
                '_'
            });
            if (MU.Common.UtilJob.IsFitJob(carr[3], job))
            {
                int itemid = System.Convert.ToInt32(carr[0]);
                int itemCount = System.Convert.ToInt32(carr[1]);
                bool bind = carr[2].Equals("1");
                this.F_Refresh(itemid);
                this.F_SetNum(itemCount);
                this.F_SetBind(bind);
            }
        }
    }
}
