/*
 * Shows one item slot in an item-cost list. F_Refresh reloads the icon from the item config only
 * when the model id changes, then stores the cap and reads the item's current bag count.
 * F_RefreshNum can be called again by itself after the bag changes, because it reads the count
 * fresh using the stored model id. The stored cap and count are only exposed through getters, and
 * the selection highlight and visibility are switched separately.
 */
using UnityEngine;
using MU.Define;
using MU.Tool;
using MU.UI.eudemon;
using MU.Manager;
using MU.Property;
using MU.Bag;

public class EudemonGrowUpCastItemIcon : BaseMonoBehaviour
{
    /// <summary>
    /// 道具图标
    /// </summary>
    [SerializeField]
    private UISprite        m_Icon;
    /// <summary>
    /// 道具数量
    /// </summary>
    [SerializeField]
    private UILabel         m_NumLabel;
    [SerializeField]
    private GameObject      m_SelectBg;

    private int             m_ModelID           = 0;
    private int             m_Num               = 0;
    private int             m_MaxNum            = 0;

    private PanelEudemonUpLv m_Parent           = null;

    /// <summary>
    /// 设置图标图片
    /// </summary>
    private void SetIcon(string pIconName)
    {
        // An empty icon name leaves the sprite as it was.
        if (string.IsNullOrEmpty(pIconName))
            return;
        string path = PathHelper.GetInstance().F_GetResPath(EM_ResPathStyle.BagItemIcon, pIconName);
        AtlasHelper.GetInstance().F_ChangeImageAtlas(m_Icon, path, false, pIconName);
    }

    public void F_RefreshNum()
    {
        // Reads whatever m_ModelID holds, so F_Refresh must have set it first; before that it
        // queries id 0.
        m_Num = BagMgr.GetInstance().V_BagModel.F_GetItemCount(m_ModelID);
        m_NumLabel.text = m_Num.ToString();
    }

    public void F_SetShow(bool isShow)
    {
        this.gameObject.SetActive(isShow);
    }

    public bool F_GetShow()
    {
        return this.gameObject.activeSelf;
    }

    public void F_Refresh(int modelId, int maxNum)
    {
        // Skips the config lookup and atlas change when the same item is refreshed again. Because
        // m_ModelID starts at 0, a first call with model id 0 loads no icon.
        if (modelId != this.m_ModelID)
        {
            var config = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(modelId, 0);
            if (config != null)
            {
                var resName = config.q_item_icon;
                SetIcon(resName);
            }
            else
            {
                // The model id is still stored below, so the count keeps refreshing even without
                // an icon.
                Debuger.LogError("The item table modelID not found: " + modelId);
            }
        }

        m_ModelID = modelId;
        m_MaxNum = maxNum;
        F_RefreshNum();
    }

    /// <summary>
    /// 设置是否选中
    /// </summary>
    public void F_SetSelect(bool isSelect)
    {
        m_SelectBg.SetActive(isSelect);
    }

    /// <summary>
    /// 设置窗体
    /// </summary>
    public void F_SetParent(PanelEudemonUpLv parent)
    {
        m_Parent = parent;
    }

    public int F_GetMaxNum()
    {
        return m_MaxNum;
    }

    public int F_GetNum()
    {
        return m_Num;
    }

    #region OnUI Method

    private void OnClick()
    {
    }

    #endregion
}
