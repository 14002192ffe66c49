/*
 * Confirmation window for clearing talents. It shows the cost item with its owned and required
 * counts, plus a description from a system message. OK sends an activate request with -1 and
 * closes; Cancel only closes.
 */
using UnityEngine;
using Core.Panel;
using MU.Bag;
using MU.Manager;
using MU.Skill;
using MU.Tool;
using MU.Common;
using MU.Property;
using MU.Data.Config;
using MU.Define;

/// <summary>
/// 清除天赋
/// </summary>
public class WinClearTalent : BaseWindow
{
	[SerializeField]
	TalentBuyItem m_item;
	[SerializeField]
	UIButton m_cancelBtn;
    [SerializeField]
    UIButton m_okBtn;
    [SerializeField]
    UILabel m_descLabel;

	public override bool F_CheckCanOpen()
	{
		return true;
	}
	
	public override EM_WinType F_GetWinType()
	{
		return EM_WinType.WinClearTalent;
	}


	protected override void Start()
	{
		base.Start();

		// Global config 732 holds an underscore-separated string: the first part is the item ID
		// and the second is the required count. For example, "1001_2" means item 1001 with 2
		// needed. Any further parts are ignored.
		string treeStr = DBMgr.GetInstance().V_CGlobalConfigDB.GetGlobalConfig(732).q_string_value;
		string[] treeArr = treeStr.Split('_');
        int itemID = int.Parse(treeArr[0]);
		int itemNum = int.Parse(treeArr[1]);
		int haveNum = BagMgr.GetInstance().V_BagModel.F_GetItemCount(itemID);

        m_item.F_Refresh(itemID);
        m_item.F_RefreshNumNable(haveNum, itemNum);
        EventDelegate.Add(m_okBtn.onClick, onOkClick);
        EventDelegate.Add(m_cancelBtn.onClick, onCancelClick);

        CSystemmessage _msgCfg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(188003);
        m_descLabel.text = _msgCfg.q_system_message;
    }

    void onOkClick()
    {
        SkillMgr.GetInstance().V_SkillLogic.F_ReqActive(-1);
        F_OnCloseToDo();
    }
    void onCancelClick()
    {
        F_OnCloseToDo();
    }

}
