/*
 * Exposes text looked up through Localization.Get as static string properties, one fixed key per
 * property, so callers read a property instead of repeating the key string. No value is stored:
 * each get calls Localization.Get again, so every read runs a fresh lookup and returns whatever
 * that call gives at that moment. The properties do not depend on each other and need no setup or
 * call order within this class.
 */
using UnityEngine;

/// <summary>
/// All 33 members are static read-only properties, so nothing here creates or needs an instance.
/// </summary>
public class RoleInfoText
{
	/// <summary>
	/// Properties prefixed v_ use keys script_RoleInfoText_desc0 through desc7 in the order they
	/// appear; editing a key string changes only which entry is fetched, not the property name
	/// callers use.
	/// </summary>
	public static string v_GongJi
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc0");
		}
	}

	public static string v_FangYu
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc1");
		}
	}

	public static string v_ShengMing
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc2");
		}
	}

	public static string v_HuiXinYiJi
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc3");
		}
	}

	public static string v_ZhuoYueYiJi
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc4");
		}
	}

	public static string v_GongJiSuDu
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc5");
		}
	}

	public static string v_YIDongSuDu
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc6");
		}
	}

	public static string v_Ji
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc7");
		}
	}

	/// <summary>
	/// From here the prefix changes to m_, but the key numbering continues the same sequence, desc8
	/// through desc19.
	/// </summary>
	public static string m_JinBiBuQian
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc8");
		}
	}

	public static string m_BangJinBuQian
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc9");
		}
	}

	public static string m_ZuanShiBuQian
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc10");
		}
	}

	public static string m_DiJiTian
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc11");
		}
	}

	public static string m_WeiDuXiaoXi
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc12");
		}
	}

	public static string m_VIPShuangBei
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc13");
		}
	}

	public static string m_YuDuiHua
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc14");
		}
	}

	public static string m_DengjiDaDaoJiaCheng
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc15");
		}
	}

	public static string m_DiJiLun
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc16");
		}
	}

	public static string m_ShengYuJiGe
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc17");
		}
	}

	public static string m_ZhaoHuanShouWeiZhong
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc18");
		}
	}

	public static string m_ShengYuBangZuanBuZu
	{
		get
		{
			return Localization.Get("script_RoleInfoText_desc19");
		}
	}

	/// <summary>
	/// Keys switch to the design_refine_ set, which starts at 1 rather than 0 and runs
	/// design_refine_1 to design_refine_12 through m_HongSe.
	/// </summary>
	public static string m_YiKaiQiCao
	{
		get
		{
			return Localization.Get("design_refine_1");
		}
	}

	public static string m_JueSeDengJiDaoDa
	{
		get
		{
			return Localization.Get("design_refine_2");
		}
	}

	public static string m_XiLianBuWei
	{
		get
		{
			return Localization.Get("design_refine_3");
		}
	}

	public static string m_BenCiXiLianZhiShao
	{
		get
		{
			return Localization.Get("design_refine_4");
		}
	}

	public static string m_XiLianCaoWeiKaiQi
	{
		get
		{
			return Localization.Get("design_refine_5");
		}
	}

	public static string m_KeXiLianShuXing
	{
		get
		{
			return Localization.Get("design_refine_6");
		}
	}

	/// <summary>
	/// This run of six properties maps to design_refine_7 through design_refine_12 in consecutive
	/// order.
	/// </summary>
	public static string m_BaiSe
	{
		get
		{
			return Localization.Get("design_refine_7");
		}
	}

	public static string m_LvSe
	{
		get
		{
			return Localization.Get("design_refine_8");
		}
	}

	public static string m_LanSe
	{
		get
		{
			return Localization.Get("design_refine_9");
		}
	}

	public static string m_ZiSe
	{
		get
		{
			return Localization.Get("design_refine_10");
		}
	}

	public static string m_CengSe
	{
		get
		{
			return Localization.Get("design_refine_11");
		}
	}

	public static string m_HongSe
	{
		get
		{
			return Localization.Get("design_refine_12");
		}
	}

	/// <summary>
	/// This is the only property drawing from the design_forge_ key set.
	/// </summary>
	public static string m_ZhuLingBuWei
	{
		get
		{
			return Localization.Get("design_forge_1");
		}
	}
}
