/*
 * Shows the star soul upgrade screen: total and next-step attribute bonuses, owned soul count,
 * upgrade cost and the current star formation. Start binds the panel to the soul model and asks
 * the server for soul info, and the model's events then drive Refresh. The upgrade button checks
 * cost and the final step locally before sending a light-up request, whose result comes back as an
 * event that refreshes the panel again. When the formation level changes between refreshes, the
 * old and new formation slots slide across with timed tweens.
 */
namespace MU.UI.Boss
{
	using Core.Timer;
	using Scence.Battle;
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class PanelSoul : Core.Panel.BaseTabPanel
	{
		[SerializeField]
		UILabel m_title;
		[SerializeField]
		List<StarSoulLevel> m_starSoulList;
		[SerializeField]
		UILabel m_totalBelmezaLabel;
		[SerializeField]
		UILabel m_totalDefLabel;
		[SerializeField]
		UILabel m_totalHpLabel;
		[SerializeField]
		UILabel m_currentBelmezaLabel;
		[SerializeField]
		UILabel m_currentDefLabel;
		[SerializeField]
		UILabel m_currentHpLabel;
		[SerializeField]
		UILabel m_totalSoulLabel;
		[SerializeField]
		UILabel m_costLabel;
		[SerializeField]
		UIButton m_uplevelBtn;
		[SerializeField]
		TweenAlpha m_titleAlpha;
		[SerializeField]
		TweenAlpha m_attrAlpha;

		/// <summary>
		/// Formation level shown by the last Refresh; -1 means no refresh yet, so the first display
		/// appears without the slide animation.
		/// </summary>
		int m_preLevel=-1;

		public PanelSoul()
		{
		}

		void Start()
		{
			// Init must come first because V_Model reads the bound model, and the info request is
			// sent only after binding so its reply event is caught.
			Init(SoulMgr.GetInstance().V_Model);
			BindModel(Define.EM_StarSoulEventType.StarSoulInfos, OnSoulInfo);
			BindModel(Define.EM_StarSoulEventType.StarSoulResult, OnStarSoulResult);
			BindModel(Define.EM_StarSoulEventType.StarSoulValueRefresh, OnUpdateStarSoulValue);
			SoulMgr.GetInstance().V_NetLogic.F_ReqSoulInfo();
			EventDelegate.Add(m_uplevelBtn.onClick, ReqLightUpSoul);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		void OnSoulInfo(params object[] args)
		{
			Refresh();
		}

		void OnStarSoulResult(params object[] args)
		{
			Refresh();
		}

		void OnUpdateStarSoulValue(params object[] args)
		{
			// Only the count label changes here; the attribute and formation views wait for a full
			// Refresh.
			m_totalSoulLabel.text = V_Model.V_CurSoulCount.ToString();
		}

		Scence.Battle.Model.SoulModel V_Model
		{
			get
			{
				// Gives null if the bound model is not a SoulModel.
				return _bindModel as Scence.Battle.Model.SoulModel;
			}
		}

		void Refresh()
		{
			// Only attribute types present in the dictionary are written, so a label whose type is
			// absent keeps its earlier text.
			foreach (Define.EM_Property type in V_Model.V_AddAttribute.Keys)
			{
				if (type == Define.EM_Property.ATTACK)
				{
					m_totalBelmezaLabel.text = Localization.Get("StarSoul_Belmeza") + V_Model.V_AddAttribute[type];
				}
				else if (type == Define.EM_Property.DEFENSE)
				{
					m_totalDefLabel.text = Localization.Get("StarSoul_Def") + V_Model.V_AddAttribute[type];
				}
				else if (type == Define.EM_Property.HP)
				{
					m_totalHpLabel.text = Localization.Get("StarSoul_Hp") + V_Model.V_AddAttribute[type];
				}
			}
			m_totalSoulLabel.text = V_Model.V_CurSoulCount.ToString();
			m_costLabel.text = V_Model.V_CurSoul.q_nextlv_piece + "";
			AddAttributeStr(V_Model.V_CurSoul.q_add_attr_show);
			int currentFormationLv = 0;
			List<Data.Config.CSoul> formation = null;
			// Once the current id reaches the config count, the last soul's config stands in for
			// the formation.
			if (V_Model.V_CurSoulId >= V_Model.V_SoulConfigCount)
			{
				Data.Config.CSoul maxConfig =Manager.DBMgr.GetInstance().V_SoulConfigDB.GetSoulConfig(V_Model.V_LastSoulId);
				// The config value is 1-based; for example "3" gives level 2, which selects slot 2
				// % 5 = 2.
				currentFormationLv = int.Parse(maxConfig.q_star_array_re) - 1;
				formation = Manager.DBMgr.GetInstance().V_SoulConfigDB.GetSoulFormationConfig(maxConfig.q_star_array);
				
			}
			else
			{
				currentFormationLv = int.Parse(V_Model.V_CurSoul.q_star_array_re) - 1;
				formation = Manager.DBMgr.GetInstance().V_SoulConfigDB.GetSoulFormationConfig(V_Model.V_CurSoul.q_star_array);
			}

			m_title.text = string.Format(Localization.Get("StarSoul_Desc7"), currentFormationLv);
			for (int i = 0; i < m_starSoulList.Count; i++)
			{
				m_starSoulList[i].gameObject.SetActive(false);
			}
			if (formation != null)
			{				
				for (int i = 0; i < m_starSoulList.Count; i++)
				{
					if (i == currentFormationLv % 5)
					{ 
						if (m_preLevel != -1 && currentFormationLv != m_preLevel)
						{
							m_titleAlpha.enabled = true;
							m_attrAlpha.enabled = true;
							m_titleAlpha.ResetToBeginning();
							m_titleAlpha.PlayForward();
							m_attrAlpha.ResetToBeginning();
							m_attrAlpha.PlayForward();
							// The outgoing slot is the one before the target, wrapping to index 4
							// at slot 0; for example level 5 maps to slot 0 and slides out slot 4.
							StarSoulLevel fromStarSoulLevel = m_starSoulList[i == 0 ? 4 : i - 1];
							StarSoulLevel toStarSoulLevel = m_starSoulList[i];
							fromStarSoulLevel.gameObject.SetActive(true);
							toStarSoulLevel.gameObject.SetActive(true);
							Data.Config.CSoul lastConfig =Manager.DBMgr.GetInstance().V_SoulConfigDB.GetSoulConfig(V_Model.V_LastSoulId);
							List<Data.Config.CSoul> lastFormation =Manager.DBMgr.GetInstance().V_SoulConfigDB.GetSoulFormationConfig(lastConfig.q_star_array);
							fromStarSoulLevel.F_Refresh(lastFormation);
							toStarSoulLevel.F_Refresh(formation);
							// The incoming slot starts off to the right at x 950 and moves in once
							// the position tweens start 200 ms later.
							toStarSoulLevel.transform.localPosition = new Vector3(950, 0);
							TimerHeap.AddTimer(200, 0, () =>
							{
								// Guards against the panel having been destroyed before the timer
								// fires.
								if (this)
								{
									TweenPosition fromTp = fromStarSoulLevel.gameObject.AddComponent<TweenPosition>();
									fromTp.from = Vector3.zero;
									fromTp.to = new Vector3(-960, 0);
									fromTp.style = UITweener.Style.Once;
									TweenPosition toTp = toStarSoulLevel.gameObject.AddComponent<TweenPosition>();
									toTp.from = new Vector3(950, 0);
									toTp.to = Vector3.zero;
									toTp.style = UITweener.Style.Once;
									fromTp.ResetToBeginning();
									toTp.ResetToBeginning();
									fromTp.PlayForward();
									toTp.PlayForward();
									// After the one-second slide, the added tween components are
									// removed and both slots go back to the origin, so the next
									// transition starts from a clean layout.
									TimerHeap.AddTimer(1000, 0, () =>
									{
										if (this)
										{
											GameObject.Destroy(fromTp);
											GameObject.Destroy(toTp);
											fromStarSoulLevel.gameObject.SetActive(false);
											fromStarSoulLevel.transform.localPosition = Vector3.zero;
											toStarSoulLevel.transform.localPosition = Vector3.zero;
											m_titleAlpha.PlayReverse();
											m_attrAlpha.PlayReverse();
										}
									});
								}
							});

						}
						else 
						{
							m_starSoulList[i].gameObject.SetActive(true);
							m_starSoulList[i].F_Refresh(formation);
						}
					}
				}
			}
			m_preLevel = currentFormationLv;
		}

		void ReqLightUpSoul()
		{
			// The cost check happens locally, so a short count never reaches the server.
			if (V_Model.V_CurSoulCount < V_Model.V_CurSoul.q_nextlv_piece)
			{
				Core.Panel.UIManager.GetInstance().F_ShowTips(Define.EM_TipsType.SystemTips, new object[] { Localization.Get("StarSoul_NotEnoughSoul") }, false, true);
				return;
			}
			if (V_Model.V_LastSoulId >= V_Model.V_SoulConfigCount)
			{
				return;
			}
			// The reply raises StarSoulResult, which calls Refresh.
			SoulMgr.GetInstance().V_NetLogic.F_ReqLightUpSoul(V_Model.V_CurSoulId);
		}

		/// <summary>
		/// Fills the next-step attribute labels from a bracketed list of type:value pairs. The
		/// returned string is always empty.
		/// </summary>
		string AddAttributeStr(string pStr)
		{
			Dictionary<Define.EM_Property, int> attrs = new Dictionary<Define.EM_Property, int>();
			// With '[' at index 0, the length of Length - 2 also drops the closing bracket; for
			// example "[1:10,2:5]" becomes "1:10,2:5".
			string configStr = pStr.Substring(pStr.IndexOf("[")+1, pStr.Length - 2);
			if (configStr.IndexOf(",") != -1)
			{
				string[] strs = configStr.Split(',');
				for (int i = 0; i < strs.Length; i++)
				{
					string[] values = strs[i].Split(':');
					Define.EM_Property type = (Define.EM_Property)int.Parse(values[0]);
					// int.Parse throws on a malformed number, and Add throws if a type repeats.
					attrs.Add(type, int.Parse(values[1]));
				}
			}
			else
			{
				string[] values = configStr.Split(':');
				Define.EM_Property type = (Define.EM_Property)int.Parse(values[0]);
				attrs.Add(type, int.Parse(values[1]));
			}
			string result = string.Empty;
			foreach (Define.EM_Property type in attrs.Keys)
			{
				if (type == Define.EM_Property.ATTACK)
				{
					m_currentBelmezaLabel.text = Localization.Get("StarSoul_Belmeza") + attrs[type];
				}
				else if (type == Define.EM_Property.DEFENSE)
				{
					m_currentDefLabel.text = Localization.Get("StarSoul_Def") + attrs[type];
				}
				else if (type == Define.EM_Property.HP)
				{
					m_currentHpLabel.text = Localization.Get("StarSoul_Hp") + attrs[type];
				}
			}
			return result;
		}
	}
}
