using UnityEngine;
using System.Collections.Generic;

namespace MU.UI.Boss {

public class PanelLostWorldMain : Core.Panel.BaseTabPanel {

	//Tab grid that shows one tab per dungeon
	[SerializeField]
	private MU.UI.Common.TabPanelGrid m_PanelGrid;
	//The dungeon currently selected by the player
	private int m_CurSelectedDungeonId;
	//Tab index handed out to the next configured dungeon
	private int m_TabIdx = 11;
	//Entry requirements per dungeon, as written in the config
	private Dictionary<int, string> m_Dungeon2Property = new Dictionary<int, string>();
	//Tab index per dungeon
	private Dictionary<int, int> m_Dungeon2Idx = new Dictionary<int, int>();

	private MU.Entity.User V_UserModel {
		get {
			return MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel;
		}
	}

	public int V_CurSelectedDungeonId {
		get {
			return m_CurSelectedDungeonId;
		}
		set {
			m_CurSelectedDungeonId = value;
			MU.Scence.Battle.DungeonMgr.GetInstance().V_Model.V_CurOblivionDungeonId = value;
		}
	}

protected override void Awake ()
{
	base.Awake();
}

void Start ()
{
	GetCfg();
	SetDefalutSelected();

	//let the server map window know about this panel
	WinServermap serverMap = Core.Panel.UIManager.GetInstance().F_GetWindowByType(MU.Define.EM_WinType.WinServermap) as WinServermap;
	if (serverMap != null) {
		serverMap.F_SetPanelLostWorldMain(this);
	}

	MU.Scence.Battle.DungeonMgr.GetInstance().V_Model.V_HasShowRedTips = true;
	MU.Scence.Battle.DungeonMgr.GetInstance().V_Model.F_RefreshOblivionRedTips();
}

///<summary>
///Read the dungeons and their entry requirements from the config ("id#requirements;id#requirements")
///</summary>
void GetCfg ()
{
	MU.Data.Config.COblivion config = MU.Manager.DBMgr.GetInstance().V_DungeonConfigDB.F_GetOblivionData(17);
	if (config != null) {
		string[] entries = config.q_string_value.Split(new char[]{';'});
		for (int i = 0; i < entries.Length; i++) {
			string[] parts = entries[i].Split(new char[]{'#'});
			// A malformed entry or a trailing ';' makes int.Parse or parts[1] throw and stops
			// reading the rest.
			int dungeonId = int.Parse(parts[0]);
			string property = parts[1];
			// A repeated dungeon id keeps its first requirements and tab, so tab indices stay
			// consecutive from 11 in config order.
			if (!m_Dungeon2Property.ContainsKey(dungeonId)) {
				m_Dungeon2Property.Add(dungeonId, property);
				m_Dungeon2Idx.Add(dungeonId, m_TabIdx);
				m_TabIdx++;
			}
		}
	}
}

///<summary>
///Select the last dungeon whose requirements the player meets and show its tab
///</summary>
void SetDefalutSelected ()
{
	foreach (KeyValuePair<int, string> pair in m_Dungeon2Property) {
		bool isMatch = false;
		// Every matching dungeon overwrites the previous one, so the last match in dictionary
		// enumeration order wins; when none match, the id stays at its prior value, 0 for a new
		// panel.
		F_GetProperty(pair.Key, ref isMatch);
		if (isMatch) {
			V_CurSelectedDungeonId = pair.Key;
		}
	}
	// No start tab is set if the selected id has no tab, as when no dungeon matched or the
	// config was missing.
	int tabIdx;
	if (m_Dungeon2Idx.TryGetValue(V_CurSelectedDungeonId, out tabIdx)) {
		m_PanelGrid.F_SetStartToShowTab(tabIdx, -1);
	}
}

public bool F_IsOk ()
{
	bool isMatch = false;
	F_GetProperty(V_CurSelectedDungeonId, ref isMatch);
	return isMatch;
}

///<summary>
///Get the required property values of a dungeon ("property_value,property_value") and whether the player meets them
///</summary>
public Dictionary<int, int> F_GetProperty (int dungeonId, ref bool isMatch)
{
	Dictionary<int, int> required = new Dictionary<int, int>();
	if (m_Dungeon2Property.ContainsKey(dungeonId)) {
		string property = m_Dungeon2Property[dungeonId];
		if (!string.IsNullOrEmpty(property)) {
			string[] conditions = property.Split(new char[]{','});
			//"0" means the dungeon has no requirement
			if (property.Equals("0")) {
				isMatch = true;
				// Returns null rather than an empty map, so callers must handle null even when
				// isMatch is true.
				return null;
			}
			if (conditions.Length > 0) {
				// isMatch starts false here, so a dungeon whose conditions all fail reports false
				// even if the caller passed in true.
				isMatch = false;
				for (int i = 0; i < conditions.Length; i++) {
					string[] parts = conditions[i].Split(new char[]{'_'});
					int propertyType = int.Parse(parts[0]);
					long userValue = V_UserModel.F_GetProperty((MU.Define.EM_Property)propertyType);
					int requiredValue = int.Parse(parts[1]);
					// A single satisfied condition is enough: with "1_50,2_80" and values 60 and
					// 10, isMatch ends true.
					if (userValue >= requiredValue) {
						isMatch = true;
					}
					// A repeated property type keeps its first required value; later ones are
					// still tested for the match but not returned.
					if (!required.ContainsKey(propertyType)) {
						required.Add(propertyType, requiredValue);
					}
				}
				return required;
			}
		}
	}
	return null;
}

public void F_OnTabValueChange (int idx, bool v)
{
	foreach (KeyValuePair<int, int> pair in m_Dungeon2Idx) {
		// Only a tab turning on changes the selection; the deselect event of the old tab is
		// ignored.
		if (pair.Value == idx && v) {
			V_CurSelectedDungeonId = pair.Key;
			break;
		}
	}
}
}
}
