/*
 * Row types for the comma-separated tables that ConfigManager reads and writes. Each F_Init splits
 * one line on commas and assigns fields by position, and F_GetLine joins them back in the same
 * order, so a field containing a comma would shift every later column. Booleans go through IsTRUE
 * and GetTRUE, and int.Parse throws on a non-numeric GUID or type field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//升级结构
public class UpgradeInfo
{
	public int		m_iType			= 0;
	public bool		m_bDeal			= false;
	public string	m_strPath		= string.Empty;

	public void F_Init(string strLine)
	{
		string[] ac = strLine.Split( ',' );
		m_strPath = ac[0];
		m_iType = int.Parse( ac[1] );
		// The deal flag is optional; a two-field row leaves it false.
		if ( ac.Length > 2 )
		{
			m_bDeal = ConfigManager.IsTRUE( ac[2] );
		}
		else
		{
			m_bDeal = false;
		}
	}
	public string F_GetLine()
	{
		return m_strPath + "," + m_iType + "," + ConfigManager.GetTRUE( m_bDeal );
	}
}

//升级GUID
public class UpgradeGUID
{
	public int m_iNewGUID;
	public int m_iOldGUID;
	public bool m_bAutoAdd;

	public void F_Init( string strLine )
	{
		string[] ac = strLine.Split( ',' );
		m_iNewGUID = int.Parse( ac[0] );
		m_iOldGUID = int.Parse( ac[1] );
		// All three fields are required; a two-field row throws IndexOutOfRangeException.
		m_bAutoAdd = ConfigManager.IsTRUE( ac[2] );
	}

	public string F_GetLine()
	{
		return string.Empty + m_iNewGUID + "," + m_iOldGUID + "," + ConfigManager.GetTRUE( m_bAutoAdd );
	}
}

public class AddLocalizationCsv
{
	public int m_GUID = 0;
	public string m_ShowText = string.Empty;
	public bool m_bAdd = false;
	public bool m_bLook = false;
	public bool m_bForceAdd = false;

	public void F_Init( string strLine )
	{
		string[] ac = strLine.Split( ',' );
		m_GUID = int.Parse( ac[0] );
		m_ShowText = ac[1];
		m_bAdd = ConfigManager.IsTRUE( ac[2] );
		m_bLook = ConfigManager.IsTRUE( ac[3] );
		m_bForceAdd = ConfigManager.IsTRUE( ac[4] );
	}
	public string F_GetLine()
	{
		return string.Empty + m_GUID + "," + m_ShowText + "," + ConfigManager.GetTRUE( m_bAdd ) + "," + ConfigManager.GetTRUE( m_bLook ) + "," + ConfigManager.GetTRUE( m_bForceAdd );
	}
};

/// <summary>
/// Holds a replacement sprite name, text, text offset and style; it has no parsing or writing
/// methods.
/// </summary>
public class ReplaceSprite
{
	//资源名字
	public string m_ReplaceSpriteName = string.Empty;
	//文字
	public string m_ReplaceText = string.Empty;
	//文字偏移
	public Vector3 m_TextPos = Vector3.zero;
	//设置显示样式
	public string m_TextStyle = string.Empty;

};

//多国语言
public class LocalizationMap
{
	public int m_GUID = 0;
	public string m_Localization = string.Empty;
	public void F_Init( string strLine )
	{
		string[] ac = strLine.Split( ',' );
		m_GUID = int.Parse( ac[0] );
		m_Localization = ac[1];
	}
	public string F_GetLine()
	{
		return string.Empty + m_GUID + "," + m_Localization;
	}
}

public class LabelPathInfo
{
	public int m_GUID = 0;
	public string m_PrefabPath = string.Empty;
	public string m_ObjPath = string.Empty;
	public string m_stText = string.Empty;

	public void F_Init( string strLine )
	{
		string[] ac = strLine.Split( ',' );
		m_GUID = int.Parse( ac[0] );
		m_PrefabPath = ac[1];
		m_ObjPath = ac[2];
		// The text column is optional; when it is missing or empty, m_stText keeps its current
		// value, which is empty for a new instance.
		if ( ac.Length > 3 && string.IsNullOrEmpty( ac[3] ) == false )
		{
			m_stText = ac[3];
		}
	}

	public void F_Init( LabelPathInfo ac )
	{
		m_GUID = ac.m_GUID;
		m_PrefabPath = ac.m_PrefabPath;
		m_ObjPath = ac.m_ObjPath;
		m_stText = ac.m_stText;
	}

	public string F_GetLine()
	{
		return string.Empty + m_GUID + "," + m_PrefabPath + "," + m_ObjPath + "," + m_stText;
	}

	/// <summary>
	/// True only when all four fields match; strings are compared by value.
	/// </summary>
	public bool F_IsSame( LabelPathInfo ac )
	{
		if ( m_GUID != ac.m_GUID )
			return false;
		if ( m_PrefabPath != ac.m_PrefabPath )
			return false;
		if ( m_ObjPath != ac.m_ObjPath )
			return false;
		if ( m_stText != ac.m_stText )
			return false;
		return true;
	}
}

public class AdjustInfoConfig
{
	public int		m_GUID			= 0;

	public string	m_StaticKey		= string.Empty;
	public string	m_OldText		= string.Empty;
	public string	m_Text			= string.Empty;
	public string	m_OldConfig		= string.Empty;
	public string	m_Config		= string.Empty;

	public void F_Init( string strLine )
	{
		string[] ac = strLine.Split( ',' );
		m_GUID = int.Parse( ac[0] );
		m_StaticKey = ac[1];
		m_OldText = ac[2];
		m_Text = ac[3];
		m_OldConfig = ac[4];
		// Six fields are required; fewer throw IndexOutOfRangeException.
		m_Config = ac[5];
	}

	public string F_GetLine()
	{
		return string.Empty + m_GUID + "," + m_StaticKey + "," + m_OldText + "," + m_Text + "," + m_OldConfig + "," + m_Config;
	}

	public bool F_IsSame( AdjustInfoConfig ac )
	{
		if ( m_GUID != ac.m_GUID )
			return false;
		if ( m_StaticKey != ac.m_StaticKey )
			return false;
		if ( m_OldText != ac.m_OldText )
			return false;
		if ( m_Text != ac.m_Text )
			return false;
		if ( m_OldConfig != ac.m_OldConfig )
			return false;
		if ( m_Config != ac.m_Config )
			return false;
		return true;
	}

};

public class AdjustMergePath
{
	public bool m_bFind = false;
	public int m_SelGUID = 0;
	public string m_strInfo = string.Empty;
	public Dictionary< int, string > m_FindPath = new Dictionary<int,string>();

	/// <summary>
	/// Fails the filter only when a search is active (m_bFind) and found no paths; with m_bFind
	/// false, every entry passes.
	/// </summary>
	public bool FindItem()
	{
		//搜索，主动过滤
		if ( m_bFind)
		{
			if ( m_FindPath.Count == 0 )
				return false;
		}
		return true;
	}
};

public class AdjustMergePrefab
{
	public string m_strPath = string.Empty;
	public List< AdjustMergePath > m_vPath = new List<AdjustMergePath>();

	/// <summary>
	/// True when any of its paths passes FindItem; a prefab with no paths returns false.
	/// </summary>
	public bool FindItem()
	{
		for ( int i = 0; i < m_vPath.Count; ++i )
		{
			//搜索，主动过滤
			if ( m_vPath[i].FindItem() )
			{
				return true;
			}
		}
		return false;
	}
};
