/*
 * Drives one list cell of the WinStrong window for a single CBianqiang config row. A caller passes
 * the row to check. check first shows the power line and a threshold hint, with the thresholds
 * read by reflection from CBianqiangCapacity. It then stores the row in m_config and dispatches on
 * q_id to one of seventeen checker methods. Each checker parses q_condition into goals and
 * measures progress from the user model, the rune or ring managers, or the progress string
 * WinStrong reports for q_key; it then fills the icon, description, slider, progress label, jump
 * button and finished marker. Start wires a child button to open the row's target UI and starts a
 * coroutine that calls check again every two seconds once m_config is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Core.Panel;
using System.Reflection;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;

namespace MU.UI
{
    /// <summary>
    /// Derives from BaseTabPanel. The serialized fields below must be assigned on the prefab,
    /// because the checkers write to them without null checks.
    /// </summary>
    public class Panelcellstrong : Core.Panel.BaseTabPanel
    {
        [SerializeField]
        private UISprite m_icon;
        /// <summary>
        /// Main description line. Each checker overwrites it with the filled q_localization1
        /// template and then appends a status suffix.
        /// </summary>
        [SerializeField]
        private UILabel m_des;
        /// <summary>
        /// Shows progress as "current/target". Most checkers cap current at the target, so 7 of 12
        /// shows 7/12 and 15 of 12 shows 12/12.
        /// </summary>
        [SerializeField]
        private UILabel m_protxt;
        /// <summary>
        /// Receives the raw ratio current/target. It is not capped here, so progress past the
        /// target passes a value above 1.
        /// </summary>
        [SerializeField]
        private UISlider m_slider;
        /// <summary>
        /// Shown while the displayed goal is unmet. Start hooks the first UIButton found in the
        /// hierarchy, which is not necessarily this field.
        /// </summary>
        [SerializeField]
        private UIButton m_btn;
        /// <summary>
        /// Finished marker. Most checkers show it exactly when m_btn is hidden.
        /// </summary>
        [SerializeField]
        private GameObject m_finish;
       
        /// <summary>
        /// Row last passed to check. It stays null until then, which keeps checkself idle. The
        /// click handler reads it at click time, not when Start runs.
        /// </summary>
        CBianqiang m_config;
		/// <summary>
		/// Looked up on each access through BattleMgr's singleton, so it always gives the current
		/// user model. Only checkzuoqijieshu uses it; the other checkers call BattleMgr directly.
		/// </summary>
		private MU.Entity.User u{
			get{
				return MU.Scence.Battle.BattleMgr.GetInstance().V_UserModel;
			}
		}
		/// <summary>
		/// Empty override; base.OnDestroy is not called from here.
		/// </summary>
		protected override void OnDestroy(){
		}
        /// <summary>
        /// Runs once, when the component first becomes active. The click handler and coroutine set
        /// up here stay for the component's lifetime.
        /// </summary>
        void Start()
        {
            // Passing true includes inactive children and the object itself. Index 0 is the first
            // UIButton in hierarchy order, so the cell's hierarchy must contain at least one
            // UIButton.
            EventDelegate.Add(transform.GetComponentsInChildren<UIButton>(true)[0].onClick, () => {
                // An empty q_accress_ui means jump directly to q_openui. Otherwise the
                // WinWayGetItem window is opened and given q_accress_ui to list the ways.
                if (string.IsNullOrEmpty(m_config.q_accress_ui))
                {
                    // q_openui may carry a window type before its first '_'. For "12_3", the
                    // window of type 12 is closed first if it is open, and then the whole string
                    // goes to F_FastToOtherPanel.
                    string[] temps = m_config.q_openui.Split('_');
                    if (temps.Length > 1)
                    {
                        // When there are two or more parts, the first part must be an integer, or
                        // int.Parse throws.
                        if (UIManager.GetInstance().F_GetWindowByType((Define.EM_WinType)(int.Parse(temps[0]))) != null)
                        {
                            UIManager.GetInstance().F_CloseWin((Define.EM_WinType)(int.Parse(temps[0])));
                        }
                    }
                    MU.Common.Util.F_FastToOtherPanel(m_config.q_openui);
                }
                else
                {
                    // The callback receives the created window and only initializes it when the
                    // cast to WinWayGetItem succeeds. The remaining flags are passed through to
                    // F_ShowWin as given.
                    UIManager.GetInstance().F_ShowWin(Define.EM_WinType.WinWayGetItem, true, (win) =>
                    {
                        MU.UI.Compound.WinWayGetItem temp = win as MU.UI.Compound.WinWayGetItem;
                        if (temp) temp.F_InitWay(m_config.q_accress_ui);
                    }, true, false, false);
                }
            });
            // The coroutine belongs to this MonoBehaviour and loops without end until Unity stops
            // it with the component or its GameObject.
            StartCoroutine(checkself());
        }
        /// <summary>
        /// Periodic refresh that re-applies check to the stored row.
        /// </summary>
        IEnumerator checkself()
        {
            while (true)
            {
                // The wait comes before the first check too, so the first refresh happens two
                // seconds after Start. The cell's initial content has to come from an outside call
                // to check.
                yield return new WaitForSeconds(2);
                // Skips rounds until check has stored a row.
                if (m_config != null)
                {
                    check(m_config);
                }
            } 
        }

        /// <summary>
        /// Left empty. Unity stops coroutines when the GameObject is deactivated, and nothing here
        /// starts checkself again.
        /// </summary>
        void OnEnable()
        {
        }
        /// <summary>
        /// Refreshes the whole cell for item and is also what the two-second refresh calls with
        /// m_config. The steps run in this order: power line, capacity hint, store item, per-id
        /// checker.
        /// </summary>
        public void check(MU.Data.Config.CBianqiang item)
        {
            // -1 means no power value. It stays -1 when WinStrong is not open, and then compares
            // below any positive threshold in the hint loop.
            int powers = -1;
            var id = item.q_id;
            // The WinStrong window supplies both the power value here and the progress strings the
            // checkers read. Its absence is tolerated throughout.
            var win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinStrong) as Winstrong;
            if (win)
            {
                // Child names are matched exactly, including the space and the parentheses.
                UILabel des = transform.FindChild("des (1)").GetComponent<UILabel>();
                if (des != null)
                {
                    // Only a positive power is shown, wrapped in an NGUI color tag. Zero or a
                    // negative value falls back to q_localization2.
                    powers = win.power(item);
                    if (powers > 0)
                    {
                        des.text = Localization.Get("script_Panelcellstrong_desc0") + "[00c0ff]" + powers + "[-]";
                    }
                    else
                    {
                        des.text = item.q_localization2;

                    }
                }
               
            }

            // Each id's thresholds sit in their own property of CBianqiangCapacity. Reflection
            // picks the property named q_fighting_capacity followed by the id, for example
            // q_fighting_capacity5 for id 5. An id with no such property skips the hint and leaves
            // des (2) as it was.
            var citem = DBMgr.GetInstance().V_CStrongConfigDB.F_GetCBianqiangCapacity();
            if (citem != null)
            {
                var cname = "q_fighting_capacity" + id;
                var type = typeof(MU.Data.Config.CBianqiangCapacity);
                var proterty = type.GetProperty(cname);
                if (proterty != null)
                {
                    // The 'as string' cast gives null for a non-string property, which the next
                    // check treats like an empty value.
                    var levels = proterty.GetValue(citem, null) as string;
                    // An empty value or "0" means the id has no thresholds, and the hint label is
                    // hidden.
                    if (!string.IsNullOrEmpty(levels)&&levels != "0")
                    {
                        transform.FindChild("des (2)").gameObject.SetActive(true);
                        // The thresholds are ';'-separated ascending numbers, for example
                        // "1000;3000;8000". With powers 2000 the first entry is passed, 2000 lies
                        // between 1000 and 3000, and the hint names 3000 and the loop stops (a power
                        // equal to a step counts as past it); at or past the last entry the hint names
                        // it as reached.
                        var levelstrs = levels.Split(';');
                        if(levelstrs!=null)
                            for (var i = 0; i < levelstrs.Length; i++)
                            {
                                // A single-entry list goes straight to the last-entry branch, so
                                // that entry is named as reached whatever the power is.
                                if (i < levelstrs.Length - 1)
                                {
                                    string _str = string.Empty;
                                    // Below this step: this step itself is the next goal, shown in
                                    // the yellow Color32(255,210,28).
                                    if (powers < int.Parse(levelstrs[i]))
                                    {
                                        _str = Localization.Get("script_Panelcellstrong_desc1")+ levelstrs[i];
                                        transform.FindChild("des (2)").GetComponent<UILabel>().text = _str;
                                        transform.FindChild("des (2)").GetComponent<UILabel>().color= new Color32(255, 210, 28, 255); ;
                                        break;
                                    }
                                    else
                                        if (powers >= int.Parse(levelstrs[i]) && powers < int.Parse(levelstrs[i + 1]))
                                    {
                                        // At or above this step but below the next one: the next
                                        // step becomes the goal, in the same yellow.
                                        _str = Localization.Get("script_Panelcellstrong_desc1") + levelstrs[i + 1];
                                        transform.FindChild("des (2)").GetComponent<UILabel>().color = new Color32(255, 210, 28, 255); ;
                                        transform.FindChild("des (2)").GetComponent<UILabel>().text = _str;
                                        break;
                                        
                                    }
                                    else
                                    {
                                        // At or above the next step as well: the text names this
                                        // step as reached in orange Color32(255,144,0). The loop
                                        // goes on, so a later iteration overwrites this text.
                                        _str = Localization.Get("script_Panelcellstrong_desc2") + levelstrs[i];
                                        transform.FindChild("des (2)").GetComponent<UILabel>().color = new Color32(255, 144, 0, 255); ;
                                    }
                                    transform.FindChild("des (2)").GetComponent<UILabel>().text = _str;


                                }
                                else
                                {
                                    // Reached only when no earlier iteration broke out. That means
                                    // the power is at or above this last step, or this is the only
                                    // entry.
                                    transform.FindChild("des (2)").GetComponent<UILabel>().text = Localization.Get("script_Panelcellstrong_desc2") + levelstrs[i];
                                    transform.FindChild("des (2)").GetComponent<UILabel>().color = new Color32(255, 144, 0, 255); ;
                                }
                            }

                    }
                    else
                    {
                        // Hidden rather than cleared, so an id without thresholds shows no hint.
                        transform.FindChild("des (2)").gameObject.SetActive(false);
                    }
                        
                }
            }

            // Stored only after the hint is built. From here on the coroutine and the click
            // handler work with this row.
            m_config=item;
            // Ids outside 1 to 17 leave the progress widgets showing whatever they held before.
            switch (id)
            {
                case 1:
                    checkpinjie(m_config);
                    break;
                case 2:
                    checkpinzhi(m_config);
                    break;
                case 3:
                    checkxingji(m_config);
                    break;
                case 4:
                    checkqianghua(m_config);
                    break;
                case 5:
                    checkfuwenxiangqiankong(m_config);
                    break;
                case 6:
                    checkfuwenleixing(m_config);
                    break;
                case 7:
                    checkmopu(m_config);
                    break;
                case 8:
                    checkzuoqijieshu(m_config);
                    break;
                case 9:
                    checkshenbin(m_config);
                    break;
                case 10:
                    checkbaoshi(m_config);
                    break;
                case 11:
                    checkxilian(m_config);
                    break;
                case 12:
                    checkpinzhixingji(m_config);
                    break;
                case 13:
                    checktouxian(m_config);
                    break;
                case 14:
                    checkzhuanzhi(m_config);
                    break;
                case 15:
                    checktaozhuang(m_config);
                    break;
                case 16:
                    checkchibang(m_config);
                    break;
                case 17:
                    checkjiezhi(m_config);
                    break;
            }
            

        }
        /// <summary>
        /// Counts worn equipment by q_equip_steplv and checks goals of the form "this many pieces
        /// at this level or above".
        /// </summary>
        void checkpinjie(CBianqiang config)
        {
            
            // The repeated '_' in the separator array makes no difference; the string splits on
            // '_' and ';'. Every three parts form one goal, so the part count must be a multiple
            // of three.
            string[] strs = config.q_condition.Split(new char[] { '_', '_', ';' });
            //格式：id_数量_等级;
            List<Vector2> listconditions = new List<Vector2>();
            for (int i = 0; i < strs.Length; i += 3)
            {
                // x is the level (third field) and y is the count (second field); the first field
                // is not read. "1_4_2;2_6_3" gives (2,4) and (3,6).
                listconditions.Add(new Vector2(int.Parse(strs[i + 2]), int.Parse(strs[i + 1])));
            }
            
            // Maps each level to the number of pieces at exactly that level. Pieces at level 0 or
            // below are left out.
            Dictionary<int, int> checkdic = new Dictionary<int, int>();

            var allequip = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (allequip.Count > 0)
            {
                foreach (var item in allequip)
                {
                    if (item.Value.V_Cfg.q_equip_steplv > 0)
                    {
                        if (checkdic.ContainsKey(item.Value.V_Cfg.q_equip_steplv))
                        {
                            checkdic[item.Value.V_Cfg.q_equip_steplv]++;
                        }
                        else
                        {
                            checkdic.Add(item.Value.V_Cfg.q_equip_steplv, 1);
                        }
                    }
                }
            }
            // Goals are checked in order, and each goal overwrites the same widgets. The cell
            // therefore ends on the first unmet goal, or on the last goal when all are met.
            foreach (var item in listconditions)
            {
                
                int count = 0;
                foreach (var n in checkdic)
                {
                    // A piece counts toward every goal whose level it reaches. With {2:3, 3:2,
                    // 5:1}, goal (2,4) counts 6 and is met. Goal (3,6) counts 3, shows 3/6 with
                    // the slider at 0.5, and stops the loop.
                    if (n.Key >= item.x)
                    {
                        count += n.Value;
                    }
                }
                m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), item.y, item.x);
                m_des.text += string.Format(count >= item.y ? 
                    Localization.Get("script_Panelcellstrong_desc3") : 
                    Localization.Get("script_Panelcellstrong_desc4"), 
                    count > item.y ? item.y : count, item.y);
                // Vector2 components are floats, so this is a float division: 3 / 6 gives 0.5.
                m_slider.value = count / item.y;
                m_protxt.text = string.Format("{0}/{1}", count > item.y ? item.y : count, item.y);
                m_icon.spriteName = config.q_icon;
                m_btn.gameObject.SetActive(count < item.y);
                m_finish.SetActive(count >= item.y);
                // Stopping here keeps the unmet goal on screen instead of letting the next goal
                // replace it.
                if (count < item.y)
                {
                    break;
                }
            }

        }
        /// <summary>
        /// Goals are an ordered ';' list of title ids. The cell names the title after the user's
        /// current one, or the current one when it is last in the list.
        /// </summary>
        void checktouxian(CBianqiang config)
        {
            string[] strs = config.q_condition.Split(';');
            List<int> listconditions = new List<int>();
            for (int i = 0; i < strs.Length; i++)
            {
                listconditions.Add(int.Parse(strs[i]));
            }

            int titleid = BattleMgr.GetInstance().V_UserModel.V_NewTitleId;
            int index = -1;
            // There is no break, so if an id repeats, the last match wins. A current title not in
            // the list leaves index at -1, which makes index+1 select the first list entry.
            for (int i = 0; i < listconditions.Count; i++)
            {
                if (listconditions[i] == titleid)
                {
                    index = i;
                }
            }
            var titlename = string.Empty;
            var isfinish = false;
            // Finished only when the current title is the final list entry. A missing title record
            // leaves the name empty but still marks the goal done.
            if(index == listconditions.Count-1)
            {
                var titlecfg = DBMgr.GetInstance().V_NewTitleDB.F_GetRecByTitleId(listconditions[index]);
                if (titlecfg != null) titlename = titlecfg.q_title_name;
                isfinish = true;
            }else
            {
                var titlecfg = DBMgr.GetInstance().V_NewTitleDB.F_GetRecByTitleId(listconditions[index+1]);
                if (titlecfg != null) titlename = titlecfg.q_title_name;
                isfinish = false;
            }
            // Only the text, icon, button and finish marker are set. The slider and progress label
            // keep what they last showed.
            m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), titlename);
            m_icon.spriteName = config.q_icon;
            m_des.text += string.Format(isfinish ? Localization.Get("script_Panelcellstrong_desc5") : Localization.Get("script_Panelcellstrong_desc6"));
            m_btn.gameObject.SetActive(!isfinish);
            m_finish.SetActive(isfinish);
        }
        /// <summary>
        /// Reads a single stage number from WinStrong's progress string for q_key. Nothing changes
        /// when the window is closed or has no info for q_key.
        /// </summary>
        void checkzhuanzhi(CBianqiang config)
        {
            string[] strs = config.q_condition.Split(';');
            List<int> listconditions = new List<int>();
            for (int i = 0; i < strs.Length; i++)
            {
                listconditions.Add(int.Parse(strs[i]));
            }
            var win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinStrong) as Winstrong;
            if (win)
            {
                var info = win.getFightPowerInfo(config.q_key);
                if (info != null)
                {
                    // The progress string must be an integer here.
                    int zhuanzhi = int.Parse(info.conditions);
                    // Stages 0 to 2 show the next stage (1 shows 2) with the unfinished suffix.
                    // Stages 3 and 4 share desc7, and only 4 is marked as done. Any other value
                    // changes nothing. The button and finish marker are not touched in this
                    // method.
                    if (zhuanzhi < 3)
                    {
                        m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), zhuanzhi + 1);
                        m_des.text += Localization.Get("script_Panelcellstrong_desc6");
                        m_icon.spriteName = config.q_icon;
                    }
                    else if (zhuanzhi == 3 || zhuanzhi == 4)
                    {
                        m_des.text = Localization.Get("script_Panelcellstrong_desc7");
                        m_des.text += string.Format(zhuanzhi == 4 ? Localization.Get("script_Panelcellstrong_desc5") : Localization.Get("script_Panelcellstrong_desc6"));
                        m_icon.spriteName = config.q_icon;
                    }
                }

            }
        }
        //套装以品质
        void checktaozhuang(CBianqiang config)
        {
            // Pairs "x_y;x_y" become goals (x, y), and the progress string holds "a_b". current
            // keeps the chosen goal, and currentIndex keeps (progress, target).
            string[] strs = config.q_condition.Split('_',';');
            List<Vector2> listconditions = new List<Vector2>();
            for (int i = 0; i < strs.Length; i += 2)
            {
                listconditions.Add(new Vector2(int.Parse(strs[i]), int.Parse(strs[i + 1])));
            }
            // Both stay (0,0) when WinStrong is closed or has no info, and 0 >= 0 then shows the
            // cell as finished.
            Vector2 current = new Vector2(0,0);
            Vector2 currentIndex = new Vector2(0,0);
            var win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinStrong) as Winstrong;
            if (win)
            {
                var info = win.getFightPowerInfo(config.q_key);
                if (info != null)
                {
                    var indexs = info.conditions.Split('_');
                    if (indexs != null && indexs.Length > 1)
                    {
                        // Default used when no goal overrides it: progress a shown against target
                        // b.
                        currentIndex.Set(int.Parse(indexs[0]), int.Parse(indexs[1]));
                        // Goals are walked in order. For "1_2;1_4;2_2", progress "1_3" stops at
                        // (1,4) and shows 3/4. Progress "1_5" passes both x=1 goals and stops at
                        // (2,2) with zero progress, showing 0/2. Progress "2_2" skips the x=1
                        // goals, matches (2,2) without breaking, and ends finished at 2/2.
                        foreach (var n in listconditions)
                        {
                            // For a goal with the same x as a, progress b is compared with this
                            // goal's target. The loop only stops at a goal whose target is still
                            // above b.
                            if (int.Parse(indexs[0]) == n.x)
                            {
                                currentIndex.Set(int.Parse(indexs[1]), n.y);
                                current.Set(n.x, n.y);
                                if (int.Parse(indexs[0]) == n.x && n.y > int.Parse(indexs[1]))
                                {
                                    currentIndex.Set(int.Parse(indexs[1]), n.y);
                                    current.Set(n.x, n.y);
                                    break;
                                }
                                
                            }
                            else
                            {
                                // A goal with a higher x than a starts from zero progress and
                                // becomes the shown goal.
                                if (n.x > int.Parse(indexs[0]))
                                {
                                    currentIndex.Set(0, n.y);
                                    current.Set(n.x, n.y);
                                    break;
                                }  
                            }
                        }

                    }else
                    {
                        // A progress string without an '_' falls back to the first goal with zero
                        // progress.
                        if(listconditions.Count>0)
                        {
                            current.Set(listconditions[0].x, listconditions[0].y);
                            currentIndex.Set(0, listconditions[0].y);
                        }
                        
                    }
                }
            }

            //des
            m_des.text = m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), current.y,
                (current.x > 1 ? Localization.Get("design_bianqiang_1") : Localization.Get("design_bianqiang_2")));
                
            // Shows progress and target uncapped. The goal is done once progress reaches the
            // target.
            m_des.text += string.Format(currentIndex.x >= currentIndex.y ?
                Localization.Get("script_Panelcellstrong_desc3") :
                Localization.Get("script_Panelcellstrong_desc4"),
                currentIndex.x, currentIndex.y);
            m_icon.spriteName = config.q_icon;

            //button finish
            m_btn.gameObject.SetActive(currentIndex.x < currentIndex.y);
            m_finish.SetActive(currentIndex.x >= currentIndex.y);
        }
        //翅膀以等级
        void checkchibang(CBianqiang config)
        {
            // The target is the last q_condition entry, via getMaxChiBang; the progress is
            // WinStrong's value for q_key.
            string[] strs = config.q_condition.Split(';');
            List<int> listconditions = new List<int>();
            for (int i = 0; i < strs.Length; i++)
            {
                listconditions.Add(int.Parse(strs[i]));
            }
            var win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinStrong) as Winstrong;
            if (win)
            {
                var info = win.getFightPowerInfo(config.q_key);
                if (info != null)
                {
                    int currentIndex = 0;
                    int totalIndex = getMaxChiBang(config);

                    // A non-numeric progress string leaves the cell unchanged.
                    if (int.TryParse(info.conditions, out currentIndex))
                    {
                        // Shows the next level while unfinished and the current one at the target,
                        // formatted by F_Num2CNString. With "1;2;3;4;5", progress 3 passes level 4
                        // to the template and progress 5 is marked done. Only exact equality
                        // counts as done, so progress above the target shows as unfinished.
                        string ccc = currentIndex == totalIndex ? MU.Common.Util.F_Num2CNString(currentIndex) :
                            MU.Common.Util.F_Num2CNString(currentIndex + 1);

                        m_icon.spriteName = config.q_icon;
                        m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), ccc);
                        m_des.text += currentIndex == totalIndex ? Localization.Get("script_Panelcellstrong_desc5") :
                            Localization.Get("script_Panelcellstrong_desc6");

                        //button finish
                        m_btn.gameObject.SetActive(!(currentIndex == totalIndex));
                        m_finish.gameObject.SetActive((currentIndex == totalIndex));
                    }
                }
            }
        }

        /// <summary>
        /// Public static so other code can read the maximum. It parses the last ';' entry and
        /// yields 0 when that entry is not an integer; "1;2;5" gives 5.
        /// </summary>
        public static int getMaxChiBang(CBianqiang config)
        {
            string[] strs = config.q_condition.Split(';');
            int ret = 0;
            if (strs != null && strs.Length > 0) int.TryParse(strs[strs.Length - 1], out ret);
            return ret;
        }
        /// <summary>
        /// q_condition holds one ring id and must parse as an integer. The progress is WinStrong's
        /// string for q_key.
        /// </summary>
        void checkjiezhi(CBianqiang config)
        {
            var win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinStrong) as Winstrong;
            if (win)
            {
                var info = win.getFightPowerInfo(config.q_key);
                if (info != null)
                {
                    // Nothing is updated when the ring id has no record.
                    var ringItem = MU.Manager.DBMgr.GetInstance().V_RingConfigDB.F_GetRing(int.Parse(config.q_condition));

                    if (ringItem != null)
                    {
                        m_icon.spriteName = config.q_icon;
                        m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), ringItem.q_name);
                        // Done means an exact string match between WinStrong's progress and
                        // q_condition, so "05" does not match "5".
                        m_des.text += info.conditions == config.q_condition ? Localization.Get("script_Panelcellstrong_desc5") :
                            Localization.Get("script_Panelcellstrong_desc6");

                        //button finish
                        m_btn.gameObject.SetActive(info.conditions != config.q_condition);
                        m_finish.gameObject.SetActive((info.conditions == config.q_condition));
                    }
                }
            }
        }
        /// <summary>
        /// Same flow as checkpinjie, except pieces are bucketed by V_Quality and the template gets
        /// a localized quality name.
        /// </summary>
        void checkpinzhi(CBianqiang config)
        {
            
            // The third field is the minimum quality and the second the piece count; the first
            // field is not read.
            string[] strs = config.q_condition.Split(new char[] { '_', '_', ';' });
            //格式：id_数量_品质;
            List<Vector2> listconditions = new List<Vector2>();
            for (int i = 0; i < strs.Length; i += 3)
            {
                listconditions.Add(new Vector2(int.Parse(strs[i + 2]), int.Parse(strs[i + 1])));
            }
            
            Dictionary<int, int> checkdic = new Dictionary<int, int>();

            var allequip = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (allequip.Count > 0)
            {
                foreach (var item in allequip)
                {
                    if (item.Value.V_Quality > 0)
                    {
                        if (checkdic.ContainsKey(item.Value.V_Quality))
                        {
                            checkdic[item.Value.V_Quality]++;
                        }
                        else
                        {
                            checkdic.Add(item.Value.V_Quality, 1);
                        }
                    }
                }
            }
            // Same ordered walk: quality at or above x counts, and the walk stops on the first
            // goal with fewer than y pieces.
            foreach (var item in listconditions)
            {

                int count = 0;
                foreach (var n in checkdic)
                {
                    if (n.Key >= item.x)
                    {
                        count += n.Value;
                    }
                }
                m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), item.y, Quality2String((int)item.x));
                m_des.text += string.Format(count >= item.y ?
                    Localization.Get("script_Panelcellstrong_desc3") :
                    Localization.Get("script_Panelcellstrong_desc4"),
                    count > item.y ? item.y : count, item.y);
                m_slider.value = count / item.y;
                m_protxt.text = string.Format("{0}/{1}", count > item.y ? item.y : count, item.y);
                m_icon.spriteName = config.q_icon;
                m_btn.gameObject.SetActive(count < item.y);
                m_finish.SetActive(count >= item.y);
                if (count < item.y)
                {
                    break;
                }
            }

        }
        /// <summary>
        /// Keys are offset by one, so quality 3 reads market_OutStanding2. num2color builds the
        /// same key.
        /// </summary>
        string Quality2String(int q){
            return Localization.Get(string.Format("market_OutStanding{0}",q-1));
        }
        /// <summary>
        /// Same flow as checkpinjie with V_RareStar as the bucketed value. Each goal is (x = stars,
        /// y = count).
        /// </summary>
        void checkxingji(CBianqiang config)
        {
            
            string[] strs = config.q_condition.Split(new char[] { '_', '_', ';' });
            //格式：id_数量_星级;
            List<Vector2> listconditions = new List<Vector2>();
            for (int i = 0; i < strs.Length; i += 3)
            {
                listconditions.Add(new Vector2(int.Parse(strs[i + 2]), int.Parse(strs[i + 1])));
            }
            
            Dictionary<int, int> checkdic = new Dictionary<int, int>();

            var allequip = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (allequip.Count > 0)
            {
                foreach (var item in allequip)
                {
                    // Pieces with zero stars are left out, so a goal of 0 stars still counts only
                    // starred pieces.
                    if (item.Value.V_RareStar > 0)
                    {
                        if (checkdic.ContainsKey(item.Value.V_RareStar))
                        {
                            checkdic[item.Value.V_RareStar]++;
                        }
                        else
                        {
                            checkdic.Add(item.Value.V_RareStar, 1);
                        }
                    }
                }
            }
            foreach (var item in listconditions)
            {
                
                int count = 0;
                foreach (var n in checkdic)
                {
                    if (n.Key >= item.x)
                    {
                        count += n.Value;
                    }
                }
                m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), item.y, item.x);
                m_des.text += string.Format(count >= item.y ? Localization.Get("script_Panelcellstrong_desc3") : Localization.Get("script_Panelcellstrong_desc4"), count > item.y ? item.y : count, item.y);
                m_slider.value = count / item.y;
                m_protxt.text = string.Format("{0}/{1}", count > item.y ? item.y : count, item.y);
                m_icon.spriteName = config.q_icon;
                m_btn.gameObject.SetActive(count < item.y);
                m_finish.SetActive(count >= item.y);
                if (count < item.y)
                {
                    break;
                }
            }

        }
        /// <summary>
        /// Targets are plain ';' integers. The progress is one total from WinStrong and stays 0
        /// when the window or its info is missing.
        /// </summary>
        void checkqianghua(CBianqiang config)
        {
            string[] strs = config.q_condition.Split(';');
            List<int> listconditions = new List<int>();
            for (int i = 0; i < strs.Length; i++)
            {
                listconditions.Add(int.Parse(strs[i]));
            }
            int qianghuaTotal = 0;
            var win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinStrong) as Winstrong;
            if (win)
            {
                var info = win.getFightPowerInfo(config.q_key);
                if (info != null)
                {
                    // The progress string must be an integer.
                    qianghuaTotal = int.Parse(info.conditions);
                }
            }

            // With targets "10;20;30" and total 25, the walk passes 10 and 20 and stops on 30,
            // showing 25/30 with the slider near 0.83. With total 40 every target passes and the
            // cell shows 30/30 as finished.
            foreach (var item in listconditions)
            {
                m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), item);
                m_des.text += string.Format(qianghuaTotal >= item ? Localization.Get("script_Panelcellstrong_desc3") : Localization.Get("script_Panelcellstrong_desc4"), qianghuaTotal > item ? item : qianghuaTotal, item);
                // The cast to float keeps the fraction instead of integer-dividing to 0.
                m_slider.value = qianghuaTotal / (float)item;
                m_protxt.text = string.Format("{0}/{1}", qianghuaTotal > item ? item : qianghuaTotal, item);
                m_icon.spriteName = config.q_icon;
                m_btn.gameObject.SetActive(qianghuaTotal < item);
                m_finish.SetActive(qianghuaTotal >= item);
                if (qianghuaTotal < item)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Same target walk as checkqianghua with progress from WinStrong. q_condition holds "a_b"
        /// pairs, and only the second number of each pair is a target.
        /// </summary>
        void checkfuwenxiangqiankong(CBianqiang config)
        {
            string[] strs = config.q_condition.Split(new char[] { '_', ';' });
            List<int> listconditions = new List<int>();
            for (int i = 0; i < strs.Length; i += 2)
            {
                // "3_5;3_10" yields targets 5 and 10; the first number of each pair is not read.
                listconditions.Add(int.Parse(strs[i + 1]));
            }
            int qiankongTotal = 0;
            var win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinStrong) as Winstrong;
            if (win)
            {
                var info = win.getFightPowerInfo(config.q_key);
                if (info != null)
                {
                    qiankongTotal = int.Parse(info.conditions);
                }
            }
            foreach (var item in listconditions)
            {
                m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), item);
                m_des.text += string.Format(qiankongTotal >= item ? Localization.Get("script_Panelcellstrong_desc3") : Localization.Get("script_Panelcellstrong_desc4"), qiankongTotal > item ? item : qiankongTotal, item);
                m_slider.value = qiankongTotal / (float)item;
                m_protxt.text = string.Format("{0}/{1}", qiankongTotal > item ? item : qiankongTotal, item);
                m_icon.spriteName = config.q_icon;
                m_btn.gameObject.SetActive(qiankongTotal < item);
                m_finish.SetActive(qiankongTotal >= item);
                if (qiankongTotal < item)
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Counts embedded runes by the q_quality of their rune config and checks goals written as
        /// "count_quality".
        /// </summary>
        void checkfuwenleixing(CBianqiang config)
        {
            string[] strs = config.q_condition.Split(new char[] { '_', ';' });
            //格式：3_5;3_10;3_
            List<Vector2> listconditions = new List<Vector2>();
            for (int i = 0; i < strs.Length; i += 2)
            {
                // Pair order is swapped into the vector. "3_5" becomes x=5 (quality) and y=3
                // (count), meaning three runes of quality 5 or higher.
                listconditions.Add(new Vector2(int.Parse(strs[i + 1]), int.Parse(strs[i])));
            }
            Dictionary<int, int> checkdic = new Dictionary<int, int>();

            // Only runes in V_EmbedRuns count. Each one's config is looked up by V_ModelID, and
            // runes with quality 0 or below are not counted.
            var alldic = RuneMgr.GetInstance().V_Model.V_EmbedRuns;
            if (alldic.Count > 0)
            {
                foreach (var item in alldic)
                {
                    var cfg = DBMgr.GetInstance().V_RuneConfigDB.F_GetRuneInfo(item.Value.V_ModelID);
                    if (cfg.q_quality > 0)
                    {
                        if (checkdic.ContainsKey(cfg.q_quality))
                        {
                            checkdic[cfg.q_quality]++;
                        }
                        else
                        {
                            checkdic.Add(cfg.q_quality, 1);
                        }
                    }
                }
            }
            foreach (var item in listconditions)
            {
                int count = 0;
                foreach (var n in checkdic)
                {
                    if (n.Key >= item.x)
                    {
                        count += n.Value;
                    }
                }
                // The count fills [#s1] and the localized quality name from num2color fills [#s2].
                m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), item.y, num2color((int)item.x));
                m_des.text += string.Format(count >= item.y ? Localization.Get("script_Panelcellstrong_desc3") : Localization.Get("script_Panelcellstrong_desc4"), count > item.y ? item.y : count, item.y);
                m_slider.value = count / item.y;
                m_protxt.text = string.Format("{0}/{1}", count > item.y ? item.y : count, item.y);
                m_icon.spriteName = config.q_icon;
                m_btn.gameObject.SetActive(count < item.y);
                m_finish.SetActive(count >= item.y);
                if (count < item.y)
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Same key scheme as Quality2String: value n reads market_OutStanding followed by n-1.
        /// </summary>
        string num2color(int _num)
        {
            return Localization.Get("market_OutStanding"+ (_num-1));
        }
        /// <summary>
        /// The progress comes from WinStrong's value for q_key. The targets are the second number
        /// of each "a_b" pair, and the template gets the name from mopuname.
        /// </summary>
        void checkmopu(CBianqiang config)
        {
            string[] strs = config.q_condition.Split(new char[] { '_', ';' });
            //格式：3_5;3_10;3_
            List<int> listconditions = new List<int>();
            for (int i = 0; i < strs.Length; i += 2)
            {
                listconditions.Add(int.Parse(strs[i + 1]));
            }
            int mopu = 0;
            EudemonView eum = (EudemonView)BattleMgr.GetInstance().V_AllViewMgr.V_EudemonListView.F_GetEudemonView(BattleMgr.GetInstance().V_UserModel.V_ID);
            if (eum != null)
            {
                var bxMopu = eum.F_GetUserEudemonInfo();
                if (bxMopu != null)
                {
                }
            }
            //战力
            var win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinStrong) as Winstrong;
            if (win)
            {
                var info = win.getFightPowerInfo(config.q_key);
                if (info != null)
                {
                    // The progress string must be an integer. It stays 0 when WinStrong is closed
                    // or has no info.
                    mopu = int.Parse(info.conditions);
                }
            }


            foreach (var item in listconditions)
            {
                m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), mopuname(item));
                m_des.text += string.Format(mopu >= item ? Localization.Get("script_Panelcellstrong_desc3") : Localization.Get("script_Panelcellstrong_desc4"), mopu > item ? item : mopu, item);
                m_slider.value = mopu / (float)item;
                m_protxt.text = string.Format("{0}/{1}", mopu > item ? item : mopu, item);
                m_icon.spriteName = config.q_icon;
                m_btn.gameObject.SetActive(mopu < item);
                m_finish.SetActive(mopu >= item);
                if (mopu < item)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Only targets 2 to 8 have names, read from design_strong_2 to design_strong_8. Any other
        /// target puts an empty string into the description.
        /// </summary>
        string mopuname(int x)
        {
            if (x >= 2 && x <= 8)
                return Localization.Get(string.Format("design_strong_{0}",x));

            return string.Empty;
        }
        //坐骑阶数
        void checkzuoqijieshu(CBianqiang config)
        {
            // Only the number of ';' entries matters, not their values: "1;2;3;4;5" gives a target
            // of 5.
            string[] strs = config.q_condition.Split(';');
            List<int> listconditions = new List<int>();
            for (int i = 0; i < strs.Length; i++)
            {
                listconditions.Add(int.Parse(strs[i]));
            }
            int jie = 0;
            
            // Without horse info the progress is 0, whatever WinStrong reports.
            if (u.F_GetHorseInfo() == null)
            {
                jie = 0;
            }
            else
            { 
                var win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinStrong) as Winstrong;
                if (win)
                {
                    var info = win.getFightPowerInfo(config.q_key);
                    if (info != null)
                    {
                        jie = int.Parse(info.conditions);
                    }
                }
            }
            CHorse horseconfig = DBMgr.GetInstance().V_HouseConfigDB.GetHouseConfig(jie, 1, 0, false);

            // The entry count is both the template value and the target.
            m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), listconditions.Count);
            // Uses inline NGUI color tags instead of the desc3/desc4 templates. The progress label
            // is not capped either, so 6 of 5 shows 6/5.
            m_des.text += string.Format(jie >= listconditions.Count ? "[00ff00]（{0}/{1}）[-]" : "[e2be6e]（{0}/{1}）[-]", jie, listconditions.Count);
            // The float cast keeps the fraction: 3 of 5 gives 0.6.
            m_slider.value = jie / (float)listconditions.Count;
            m_protxt.text = string.Format("{0}/{1}", jie, listconditions.Count);
            m_btn.gameObject.SetActive(jie < listconditions.Count);
            m_icon.spriteName = config.q_icon;
            m_finish.SetActive(jie >= listconditions.Count);

        }

        //我的神兵
        void checkshenbin(CBianqiang config)
        {
            // Pairs "x_y" are goals keyed by x in RingMgr's v_diamonds, each with a required
            // quality y.
            string[] strs = config.q_condition.Split(new char[] { '_', ';'});
            List<Vector2> listconditions = new List<Vector2>();
            for (int i = 0; i < strs.Length; i += 2)
            {
                listconditions.Add(new Vector2(int.Parse(strs[i]), int.Parse(strs[i + 1])));
            }
            m_icon.spriteName = config.q_icon;
            var castDiamonds = MU.Ring.RingMgr.GetInstance().v_model.v_diamonds;
            foreach (var item in listconditions)
            {
                // Goals whose key is missing from v_diamonds are skipped without touching the
                // cell.
                if (castDiamonds.ContainsKey((int)(item.x)))
                {
                    var cast = castDiamonds[(int)(item.x)];
                    // A target of 1 uses fixed text chosen by whether x is below 1, and the label
                    // shows 1/1 only when quality is above 1. The button hides and the finish
                    // marker shows from quality 1 upward.
                    if (item.y == 1)
                    {
                        m_des.text = item.x < 1 ? Localization.Get("design_woyaobianqiang_desc9") : Localization.Get("design_woyaobianqiang_desc10");
                        m_protxt.text = string.Format("{0}/1", cast.v_quality > 1 ? 1 : 0);
                        m_slider.value = cast.v_quality > 1 ? 1 : 0;
                        m_btn.gameObject.SetActive(cast.v_quality < 1);
                        m_finish.SetActive(cast.v_quality > 0);
                        if (cast.v_quality < 1)
                        {
                            break;
                        }
                    }
                    else
                    {
                        // Other targets use the template with a name chosen by whether x is below
                        // 1, plus the target y, and the usual capped progress display.
                        m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), 
                            item.x < 1 ? Localization.Get("design_strong_9") : Localization.Get("design_strong_10"),
                            item.y);
                        m_des.text += string.Format(cast.v_quality >= item.y ? Localization.Get("script_Panelcellstrong_desc3") : Localization.Get("script_Panelcellstrong_desc4"),
                            cast.v_quality > item.y ? item.y : cast.v_quality, item.y);
                        m_protxt.text = string.Format("{0}/{1}", cast.v_quality > item.y ? item.y : cast.v_quality, item.y);
                        // item.y is a float, so this divides as float.
                        m_slider.value = cast.v_quality / item.y;
                        m_btn.gameObject.SetActive(cast.v_quality < item.y);
                        m_finish.SetActive(cast.v_quality >= item.y);
                        // Stops on the first unmet target, like the other walks.
                        if (cast.v_quality < item.y)
                        {
                            break;
                        }
                    }
                }
            }
        }
        //宝石
        void checkbaoshi(CBianqiang config)
        {
            // Same target walk as checkqianghua, with progress read from WinStrong for q_key.
            string[] strs = config.q_condition.Split(new char[] { ';' });
            List<int> listconditions = new List<int>();
            for (int i = 0; i < strs.Length; i ++)
            {
                listconditions.Add(int.Parse(strs[i]));
            }

            int baoshi = 0;
            var win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinStrong) as Winstrong;
            if (win)
            {
                var info = win.getFightPowerInfo(config.q_key);
                if (info != null)
                {
                    // The progress string must be an integer. It stays 0 when WinStrong is closed
                    // or has no info.
                    baoshi = int.Parse(info.conditions);
                }
            }
            foreach (var item in listconditions)
            {
                m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), item);
                m_des.text += string.Format(baoshi >= item? Localization.Get("script_Panelcellstrong_desc3") : Localization.Get("script_Panelcellstrong_desc4"), baoshi > item ? item : baoshi, item);
                m_slider.value = baoshi / (float)item;
                m_protxt.text = string.Format("{0}/{1}", baoshi > item ? item : baoshi, item);
                m_icon.spriteName = config.q_icon;
                m_btn.gameObject.SetActive(baoshi < item);
                m_finish.SetActive(baoshi >= item);
                if (baoshi < item)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Same as checkbaoshi apart from the status templates desc11 and desc12.
        /// </summary>
        void checkxilian(CBianqiang config)
        {
            string[] strs = config.q_condition.Split(new char[] { ';' });
            List<int> listconditions = new List<int>();
            for (int i = 0; i < strs.Length; i++)
            {
                listconditions.Add(int.Parse(strs[i]));
            }

            int xilian = 0;
            var allequip = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (allequip.Count > 0)
            {
                foreach (var item in allequip)
                {
                }
            }
            var win = UIManager.GetInstance().F_GetWindowByType(Define.EM_WinType.WinStrong) as Winstrong;
            if (win)
            {
                var info = win.getFightPowerInfo(config.q_key);
                if (info != null)
                {
                    // The progress string must be an integer, as in the other WinStrong-based
                    // walks.
                    xilian = int.Parse(info.conditions);
                }
            }
            foreach (var item in listconditions)
            {

                m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), item);
                m_des.text += string.Format(xilian >= item ? Localization.Get("script_Panelcellstrong_desc11") : Localization.Get("script_Panelcellstrong_desc12"), xilian > item ? item : xilian, item);
                m_slider.value = xilian / (float)item;
                m_protxt.text = string.Format("{0}/{1}", xilian > item ? item : xilian, item);
                m_icon.spriteName = config.q_icon;
                m_btn.gameObject.SetActive(xilian < item);
                m_finish.SetActive(xilian >= item);
                if (xilian < item)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Replaces each "[#sN]" in content with the N-th argument (counting from 1), wrapped in
        /// [fffffe]...[-]. For example, "Get [#s1] at [#s2]" with (4, 2) gives "Get [fffffe]4[-] at
        /// [fffffe]2[-]". Every occurrence of a placeholder is replaced. Placeholders without an
        /// argument stay as written, and arguments without a placeholder change nothing.
        /// </summary>
        public static string F_ParseStaticStr(string content, params object[] objs)
        {
            string str = content;
            for (int i = 0; i < objs.Length; i++)
            {
                var temp = objs[i].ToString();
                // Float goals from Vector2 print through ToString, so a whole value such as 4f
                // appears as 4.
                str = str.Replace("[#s" + (i + 1) + "]",  "[fffffe]"+ temp+"[-]");
            }
            return str;
        }

        /// <summary>
        /// Counts worn slots that reach both a quality and a star level. Goals are written as
        /// triplets.
        /// </summary>
        void checkpinzhixingji(CBianqiang config)
        {
            string[] strs = config.q_condition.Split(new char[] { '_', '_', ';' });
            //格式：id_数量_满品质(只有1种)+每个满品质的部位;
            List<Vector3> listconditions = new List<Vector3>();
            for (int i = 0; i < strs.Length; i += 3)
            {
                // All three fields are read: x is the slot count, y the minimum quality and z the
                // minimum stars. "4_6_3" needs four slots at quality 6 or more with 3 or more
                // stars.
                listconditions.Add(new Vector3(int.Parse(strs[i]), int.Parse(strs[i + 1]),int.Parse(strs[i + 2])));
            }

            // Quality and stars are kept per wear slot so that both can be checked on the same
            // piece.
            Dictionary<Define.EM_EquWearType, int> checkdicquality = new Dictionary<Define.EM_EquWearType, int>();

            var allequip = BattleMgr.GetInstance().V_UserModel.GetAllEquips();
            if (allequip.Count > 0)
            {
                foreach (var item in allequip)
                {
                    checkdicquality.Add(item.Key,item.Value.V_Quality);
                }
            }
            Dictionary<Define.EM_EquWearType, int> checkdicstars = new Dictionary<Define.EM_EquWearType, int>();
            if (allequip.Count > 0)
            {
                foreach (var item in allequip)
                {
                    checkdicstars.Add(item.Key, item.Value.V_RareStar);
                }
            }
            foreach (var item in listconditions)
            {

                //计算满足几个满品质;
                List<Define.EM_EquWearType> staysQuailtys = new List<Define.EM_EquWearType>();
                // First the slots reaching quality y are selected, then those whose stars also
                // reach z are counted.
                foreach (var n in checkdicquality)
                {
                    if (n.Value >= item.y)
                    {
                        staysQuailtys.Add(n.Key);
                    }
                }
                int count = 0;
                foreach (var n in staysQuailtys)
                {
                    if (checkdicstars.ContainsKey(n) && checkdicstars[n] >= item.z)
                    {
                        ++count;
                    }
                }

                // The template gets the count, the quality name and the stars as [#s1] to [#s3].
                m_des.text = F_ParseStaticStr(Localization.Get(config.q_localization1), item.x, num2color(((int)item.y)), item.z);
                m_des.text += string.Format(count >= item.x ? Localization.Get("script_Panelcellstrong_desc3") : Localization.Get("script_Panelcellstrong_desc4"), count > item.x ? item.x : count, item.x);
                // item.x is a float, so the ratio keeps its fraction.
                m_slider.value = count / item.x;
                m_protxt.text = string.Format("{0}/{1}", count > item.x ? item.x : count, item.x);
                m_icon.spriteName = config.q_icon;
                m_btn.gameObject.SetActive(count < item.x);
                m_finish.SetActive(count >= item.x);
                // Stops on the first unmet goal; when all are met, the last goal stays shown as
                // finished.
                if (count < item.x)
                {
                    break;
                }
            }
        }
    }
}
