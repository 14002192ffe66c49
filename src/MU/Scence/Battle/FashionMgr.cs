/*
 * Coordinates the fashion feature through a lazily created singleton that owns the fashion model
 * and logic. It gates resolve and wear actions, showing system-message tips when they are refused.
 * It sends players to the fashion tab of the role window by opening that window and, in its
 * callback, storing a FashionGotoDate on the model for the tab to act on, then closing tips and
 * the bag. Red-point state comes from the model's activate and resolve checks and is pushed to the
 * function-open model.
 */
using System.Collections.Generic;
using MU.Define;
using MU.Scence.Battle.Logic;
using MU.Scence.Battle.Model;
using MU.Data.Config;
using MU.Property;
using Core.Panel;
using MU.UI;
using MU.UI.RoleInfo;
using UnityEngine;
using MU.Bag;
using MU.Manager;

namespace MU.Scence.Battle
{
public class FashionMgr
{
    static FashionMgr m_Instance;

    #region - Data -

    FashionModel _model = new FashionModel();
    public FashionModel Model
    {
        get { return _model; }
    }

    // 逻辑类
    FashionLogic _logic = new FashionLogic();
    public FashionLogic Logic
    {
        get { return _logic; }
    }


    #endregion

    FashionMgr()
    {
    }

    public static FashionMgr GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new FashionMgr();
        }
        return m_Instance;
    }

    public void F_ShowTip(CItemBase pItemBase, params object[] pArgs)
    {
        UtilTip.F_ShowTip(pItemBase, pArgs);
    }

    // 显示幻化分解
    public void ShowFashionResolve()
    {
        // 衣柜满级无需显示
        if (Model.IsWardrobeMaxLevel())
        {
            // Max wardrobe level is checked first, so message 190004 takes priority over the
            // resolve check and the window never opens.
            string str = GetSysMessage(190004);
            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { str });
            return;
        }

        // 不可分解的时侯给出提示 - 可能是道具不够，可能是等级达到最大了
        if (!Model.IsCanResolveItems())
        {
            string str = GetSysMessage(190001);
            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { str });
            return;
        }

        UIManager.GetInstance().F_ShowWin( EM_WinType.FashionResolve );
    }

    // 穿幻化
    public bool CanApparelFashion( CItem item )
    {
        // 检测时装是否已经开启并是否到了最大级
        var isEqual = Model.IsEqualFashion( item );
        // Shows message 190002 and returns false when the model reports the item as equal; true
        // lets the caller proceed.
        if( isEqual )
        {
            var str = GetSysMessage(190002);
            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { str });
            return false;
        }

        return true;
    }

    // 获取方法
    public string GetSysMessage( int id )
    {
        // A missing config id yields an empty string rather than null, so callers still show a
        // tip, just with no text.
        CSystemmessage message = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(id);
        if(message == null)
        {
            return string.Empty;
        }
        return message.q_system_message;
    }

    // 跳转到界面
    public void GotoWindow(CItemBase item, EM_FashionGoto type)
    {
        UIManager.GetInstance().F_ShowWin( EM_WinType.WinRole, true, delegate( BaseWindow win )
        {
            WinRoleInfo w = win as WinRoleInfo;
            if(w != null)
            {
                w.F_ShowIndexTab((int)RoleInfoWin_TabId.Fashion);
            }
            
			// Resolve requests carry no item; any other type is treated as activate and carries
			// the item.
			if(type == EM_FashionGoto.GotoResolve)
				Model.GotoDate = new FashionGotoDate(){ GotoType = EM_FashionGoto.GotoResolve };
			else
			{
				Model.GotoDate = new FashionGotoDate(){ GotoType = EM_FashionGoto.GotoActive, Data = item };
			}
			
            UtilTip.F_CloseAllTip();

            UIManager.GetInstance().F_CloseWin(EM_WinType.WinBag);
			UIManager.GetInstance().F_CloseWin(EM_WinType.WinGift);

		} );
    }

    // 获取礼包或者背包穿幻化
    public void AtuoGotoWindow(CItemBase item)
    {
        int level = Model.GetActiveFashionLevelByItemId(item.V_Cfg.q_id);
        UIManager.GetInstance().F_ShowWin(EM_WinType.WinRole, true, delegate(BaseWindow win)
        {
            WinRoleInfo w = win as WinRoleInfo;
            if (w != null)
            {
                w.F_ShowIndexTab((int)RoleInfoWin_TabId.Fashion);
            }

            // An active level of 3 sends the tab to resolve, and any other level to activate with
            // this item; unlike GotoWindow, only the bag window is closed here.
            if(level == 3)
                Model.GotoDate = new FashionGotoDate(){ GotoType = EM_FashionGoto.GotoResolve };
            else
            {
                Model.GotoDate = new FashionGotoDate(){ GotoType = EM_FashionGoto.GotoActive, Data = item };
            }

            UtilTip.F_CloseAllTip();

            UIManager.GetInstance().F_CloseWin(EM_WinType.WinBag);
           

        });
    }

	// 小红点
	public bool CanHot()
	{
		return IsCanActive() || IsCanResolve();
	}

	// 存在可以激活的物品
	public bool IsCanActive()
	{
		return Model.IsCanActive();
	}

	// 存在可分解的物品
	public bool IsCanResolve()
	{
		// At max wardrobe level resolve is reported as unavailable even if resolvable items exist.
		if(Model.IsWardrobeMaxLevel())
			return false;

		List<CItemBase> items = Model.GetCanResolveItems();

		return (items.Count > 0);
	}

	// 刷新小红点
	public void UpdateRedPoint()
	{
		// Recomputes CanHot and hands the result to the function-open model under the FashionTab
		// function type.
		FunctionOpenMgr.GetInstance().V_Model.F_RefreshOperateTip(EM_FunctionType.FashionTab, CanHot());
	}
}
}
