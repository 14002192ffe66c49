/*
 * Shows the player's cross-server ladder panel. The left side holds the player's own name, level,
 * job icon and server, and the right side holds the matched opponent. The panel also shows the
 * score tier, slider progress, win statistics, remaining attempts, opening hours and the season
 * reward, all taken from a load message. Awake resets the display through Refresh and registers
 * the panel with its window; Start wires the buttons, reads the attempt price, resumes a countdown
 * still held in CrossServerMgr's model and replays any load message the window already holds.
 * StartMatch stores a Time.time stamp in that shared model, sends the apply request and starts a
 * one-second timer and an effect loop, which CancelMatch or RefreshLadderApply stop again.
 */
namespace MU.UI.Guild
{
    using Core.Panel;
    using Core.Timer;
    using MU;
    using MU.Common;
    using MU.Data.Config;
    using MU.Data.Net;
    using MU.Define;
    using MU.Manager;
    using MU.Scence.Battle;
    using MU.Scence.GameLogin;
    using MU.Task;
    using MU.Tool;
    using MU.UI.Boss;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class PanelCrossServer : BaseTabPanel
    {
        [SerializeField]
        private UIButton m_StartMatch;
        [SerializeField]
        private UIButton m_CancelMatch;
        [SerializeField]
        private UISlider m_slider;
        [SerializeField]
        private UISprite m_iconTitle;
        [SerializeField]
        private UILabel m_nameTitle;
        [SerializeField]
        private UILabel m_nameProgress;
        [SerializeField]
        private UILabel m_leftname;
        [SerializeField]
        private UISprite m_leftlvsp;
        [SerializeField]
        private UILabel m_leftlv;
        [SerializeField]
        private UILabel m_leftplatform;
        [SerializeField]
        private UILabel m_leftserver;
        [SerializeField]
        private UILabel m_rightname;
        [SerializeField]
        private UISprite m_rightlvsp;
        [SerializeField]
        private UILabel m_rightlv;
        [SerializeField]
        private UILabel m_rightplatform;
        [SerializeField]
        private UILabel m_rightserver;
        [SerializeField]
        private UILabel m_state1;
        [SerializeField]
        private UILabel m_state2;
        [SerializeField]
        private UILabel m_winTimes;
        [SerializeField]
        private UILabel m_opentime;
        [SerializeField]
        private UILabel m_win1;
        [SerializeField]
        private UILabel m_win2;
        [SerializeField]
        private UILabel m_win3;
        [SerializeField]
        private GameObject m_lefticon;
        [SerializeField]
        private GameObject m_righticon;
        [SerializeField]
        private UISprite m_icon;
        /// <summary>
        /// Children of the right-hand effect container, collected by ShowEffect and shown one at a
        /// time by timer2.
        /// </summary>
        private List<GameObject> li = new List<GameObject>();
        /// <summary>
        /// Set by RefreshLoadPanelMessage so that Start does not replay the window's cached load
        /// message over data already applied.
        /// </summary>
        private bool init;
        private int buyUseCount;
        private CLadderSeasonAwards m_rewardInfo;
        private bool openActivity;
        /// <summary>
        /// Price of one extra attempt, parsed in Start from ladder config 8; AddTimes inserts it
        /// into the purchase prompt and compares it with the player's gold. Stays 0 when the config
        /// is missing or not a number.
        /// </summary>
        private int money;
        private int m_LeftChallengeTime;
        /// <summary>
        /// True while a match request is counting down; timer2 ends its effect loop as soon as this
        /// turns false.
        /// </summary>
        private bool match;
        /// <summary>
        /// Position in li of the effect child that timer2 shows next; wraps back to 0 at the end.
        /// </summary>
        private int index;
        /// <summary>
        /// Handle of the one-shot timer that drives the effect loop; 0 means none is scheduled.
        /// </summary>
        private uint timer22;
        /// <summary>
        /// First UILabel under the cancel button, inactive ones included, used for the
        /// remaining-seconds text.
        /// </summary>
        private UILabel lbls;
        /// <summary>
        /// Remind id passed to the purchase confirmation and checked through F_RemindOver to decide
        /// whether that confirmation is skipped.
        /// </summary>
        private int m_Remindid = 100901;
        /// <summary>
        /// Handle of the repeating one-second countdown timer; 0 means none is running.
        /// </summary>
        private uint timer;

        /// <summary>
        /// Returns the first reward row of the season whose q_value range "min_max" contains rank,
        /// with both ends included. With world true, rows of q_type 2 are skipped; with world
        /// false, rows of q_type 1 are skipped. Rows with an empty value or fewer than two '_'
        /// parts are ignored. Example: q_value "1_10" matches rank 5. Returns null when the season
        /// has no rows or no row matches.
        /// </summary>
        private CLadderSeasonAwards getAwards(int season, bool world, int rank)
        {
            List<CLadderSeasonAwards> rewardsBySeason = DBMgr.GetInstance().V_CrossServerConfigDB.GetRewardsBySeason(season);
            if (rewardsBySeason != null)
            {
                foreach (CLadderSeasonAwards awards in rewardsBySeason)
                {
                    if (!(world && (awards.q_type == 2)))
                    {
                        if (((world || (awards.q_type != 1)) && (!string.IsNullOrEmpty(awards.q_value) && (awards.q_value.Split(new char[] { '_' }).Length >= 2))) && ((rank >= int.Parse(awards.q_value.Split(new char[] { '_' })[0])) && (rank <= int.Parse(awards.q_value.Split(new char[] { '_' })[1]))))
                        {
                            return awards;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the opening-hours text from a schedule string of two halves separated by '|',
        /// each half split on spaces and commas. When both halves have nine tokens, tokens 5 to 7
        /// of the first half are day numbers and are listed. When both have seven tokens, the
        /// every-day text is used instead. In both cases tokens 2 and 1 of each half go to gettime
        /// as hour and minute, giving a start–end range. Any other token count, or a string without
        /// '|', returns an empty string.
        /// </summary>
        private string getTime(string time)
        {
            if (time.Split(new char[] { '|' }).Length > 1)
            {
                string str = time.Split(new char[] { '|' })[0];
                string endHalf = time.Split(new char[] { '|' })[1];
                string[] strArray = str.Split(new char[] { ' ', ',' });
                string[] endTokens = endHalf.Split(new char[] { ' ', ',' });
                if ((strArray.Length == 9) && (endTokens.Length == 9))
                {
                    string openTimeText = Localization.Get("design_CrossServer_21");
                    List<string> list = new List<string> {
                        strArray[5],
                        strArray[6],
                        strArray[7]
                    };
                    foreach (string dayToken in list)
                    {
                        int result = 0;
                        // Day tokens that are not integers are skipped. Each kept day is followed
                        // by ", ", so the list ends with a trailing separator before the line
                        // break.
                        if (int.TryParse(dayToken, out result))
                        {
                            openTimeText = openTimeText + this.getday(int.Parse(dayToken)) + ", ";
                        }
                    }
                    openTimeText = openTimeText + "\n";
                    openTimeText = openTimeText + this.gettime(strArray[2], strArray[1]);
                    openTimeText = openTimeText + " - ";
                    openTimeText = openTimeText + this.gettime(endTokens[2], endTokens[1]);
                    return Localization.Format("design_CrossServer_22", new object[] { openTimeText });
                }
                if ((strArray.Length == 7) && (endTokens.Length == 7))
                {
                    string everyDayText = Localization.Get("design_CrossServer_23");
                    everyDayText = everyDayText + "\n";
                    everyDayText = everyDayText + this.gettime(strArray[2], strArray[1]);
                    everyDayText = everyDayText + " - ";
                    everyDayText = everyDayText + this.gettime(endTokens[2], endTokens[1]);
                    return Localization.Format("design_CrossServer_22", new object[] { everyDayText });
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Lowers the day number by one and folds anything outside 1..7 to 7. The value 7 uses a
        /// localized word; the others go through Util.F_Num2CNString. Example: 1 becomes 0 and then
        /// 7, 2 becomes 1, and 9 becomes 8 and then 7.
        /// </summary>
        private string getday(int i)
        {
            i--;
            i = ((i < 1) || (i > 7)) ? 7 : i;
            return ((i < 7) ? Util.F_Num2CNString(i) : Localization.Get("design_CrossServer_24"));
        }

        /// <summary>
        /// Pads each one-character part with a leading zero and joins the parts with a colon, so
        /// hour "9" and min "5" give "09:05". Longer parts are kept as they are.
        /// </summary>
        private string gettime(string hour, string min)
        {
            string str = string.Empty;
            str = str + ((hour.Length < 2) ? ("0" + hour) : hour);
            str = str + ":";
            return (str + ((min.Length < 2) ? ("0" + min) : min));
        }

        /// <summary>
        /// Applies the server's load message. It fills the statistics, remaining attempts and
        /// opening hours, turns the flame effects on or off by status, and then uses the tier found
        /// for the score. A positive rank takes the world-rank reward branch with its own title;
        /// otherwise the reward is looked up by the tier's q_id. Setting init here keeps Start from
        /// reapplying the window's cached copy.
        /// </summary>
        public void RefreshLoadPanelMessage(ResLoadPanelMessage msg)
        {
            this.init = true;
            this.openActivity = msg.openActivity;
            this.m_rewardInfo = null;
            this.m_LeftChallengeTime = msg.useCount;
            this.m_win1.text = msg.rate + "%";
            this.m_win2.text = msg.fightCount.ToString();
            this.m_win3.text = msg.winCCount.ToString();
            this.m_winTimes.text = this.m_LeftChallengeTime + Localization.Get("design_CrossServer_25");
            this.buyUseCount = msg.buyUseCount;
            this.m_opentime.text = this.getTime(msg.cron);
            // The "null" placeholder is hidden first and shown again only when the tier branch
            // finds no reward.
            this.m_slider.transform.FindChild("null").gameObject.SetActive(false);
            this.m_nameTitle.color = new Color32(0xff, 0xeb, 0xc0, 0xff);
            base.transform.FindChild("Container/eff/tx_tt_flame").gameObject.SetActive(msg.status);
            this.m_StartMatch.transform.FindChild("tx_button01").gameObject.SetActive(msg.status);
            CLadderRank rankbySc = DBMgr.GetInstance().V_CrossServerConfigDB.getRankbySc(msg.score);
            if (rankbySc != null)
            {
                this.m_nameTitle.text = rankbySc.q_name;
                // Progress inside the tier: a score of 150 in a tier from 100 to 200 gives 50 /
                // 100f = 0.5.
                this.m_slider.value = (msg.score - rankbySc.q_rank_min) / ((float) (rankbySc.q_rank_max - rankbySc.q_rank_min));
                this.m_nameProgress.text = Localization.Get("design_CrossServer_27") + msg.score.ToString();
                this.m_nameProgress.fontSize = 0x16;
                if (msg.rank > 0)
                {
                    this.m_nameTitle.text = Localization.Get("design_CrossServer_26");
                    this.m_nameTitle.color = Color.green;
                    this.m_nameProgress.color = Color.white;
                    // Ranked players get the reward by world rank instead of by tier, using the
                    // world filter of getAwards.
                    this.m_rewardInfo = this.getAwards(msg.season, true, msg.rank);
                    if (this.m_rewardInfo != null)
                    {
                        CRing ring = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(this.m_rewardInfo.q_ring_id);
                        if (ring != null)
                        {
                            this.m_slider.transform.FindChild("icon").gameObject.SetActive(true);
                            UISprite component = this.m_slider.transform.FindChild("icon").GetComponent<UISprite>();
                            UITexture texture = null;
                            // On the first pass the icon still carries a UISprite. It is swapped
                            // for a UITexture with the same width, height and depth so that a ring
                            // texture can be loaded. DestroyImmediate removes the sprite at once,
                            // not at frame end, before the texture is added. Later refreshes find
                            // no sprite and reuse the existing texture.
                            if (component != null)
                            {
                                Vector3 vector = new Vector3(component.width, component.height, component.depth);
                                UnityEngine.Object.DestroyImmediate(component);
                                texture = this.m_slider.transform.FindChild("icon").gameObject.AddComponent<UITexture>();
                                texture.width = (int) vector.x;
                                texture.height = (int) vector.y;
                                texture.depth = (int) vector.z;
                            }
                            else
                            {
                                texture = this.m_slider.transform.FindChild("icon").gameObject.GetComponent<UITexture>();
                            }
                            TextureAtlas.GetInstance().F_SetTexture(texture, EM_ResPathStyle.RingIcon, ring.q_icon, null);
                        }
                        CLadderRing ladderRing = DBMgr.GetInstance().V_CrossServerConfigDB.GetLadderRing(this.m_rewardInfo.q_ring_attr_id);
                        if (ladderRing != null)
                        {
                            // Qualities 3 to 7 pick frames 0012 to 0016; quality 1 and every other
                            // value use frame 0017.
                            string frameSprite = (ladderRing.q_quality == 1) ? "kuafutianti_0017" : ((ladderRing.q_quality == 3) ? "kuafutianti_0012" : ((ladderRing.q_quality == 4) ? "kuafutianti_0013" : ((ladderRing.q_quality == 5) ? "kuafutianti_0014" : ((ladderRing.q_quality == 6) ? "kuafutianti_0015" : ((ladderRing.q_quality == 7) ? "kuafutianti_0016" : "kuafutianti_0017")))));
                            this.m_slider.transform.FindChild("bei").GetComponent<UISprite>().spriteName = frameSprite;
                        }
                    }
                }
                else
                {
                    // Unranked players use the tier's q_id as the rank, with the non-world filter
                    // of getAwards.
                    this.m_rewardInfo = this.getAwards(msg.season, false, rankbySc.q_id);
                    if (this.m_rewardInfo != null)
                    {
                        CLadderRing ladderRing2 = DBMgr.GetInstance().V_CrossServerConfigDB.GetLadderRing(this.m_rewardInfo.q_ring_attr_id);
                        if (ladderRing2 != null)
                        {
                            string frameSprite = (ladderRing2.q_quality == 1) ? "kuafutianti_0017" : ((ladderRing2.q_quality == 3) ? "kuafutianti_0012" : ((ladderRing2.q_quality == 4) ? "kuafutianti_0013" : ((ladderRing2.q_quality == 5) ? "kuafutianti_0014" : ((ladderRing2.q_quality == 6) ? "kuafutianti_0015" : ((ladderRing2.q_quality == 7) ? "kuafutianti_0016" : "kuafutianti_0017")))));
                            this.m_slider.transform.FindChild("bei").GetComponent<UISprite>().spriteName = frameSprite;
                        }
                        CRing ring2 = DBMgr.GetInstance().V_RingConfigDB.F_GetRing(this.m_rewardInfo.q_ring_id);
                        if (ring2 != null)
                        {
                            this.m_slider.transform.FindChild("icon").gameObject.SetActive(true);
                            UISprite iconSprite = this.m_slider.transform.FindChild("icon").GetComponent<UISprite>();
                            UITexture texture2 = null;
                            if (iconSprite != null)
                            {
                                Vector3 iconSize = new Vector3(iconSprite.width, iconSprite.height, iconSprite.depth);
                                UnityEngine.Object.DestroyImmediate(iconSprite);
                                texture2 = this.m_slider.transform.FindChild("icon").gameObject.AddComponent<UITexture>();
                                texture2.width = (int) iconSize.x;
                                texture2.height = (int) iconSize.y;
                                texture2.depth = (int) iconSize.z;
                            }
                            else
                            {
                                texture2 = this.m_slider.transform.FindChild("icon").gameObject.GetComponent<UITexture>();
                            }
                            TextureAtlas.GetInstance().F_SetTexture(texture2, EM_ResPathStyle.RingIcon, ring2.q_icon, null);
                        }
                    }
                    else
                    {
                        // The tier has no reward, so the icon is hidden, the placeholder is shown
                        // and the default frame is used.
                        this.m_slider.transform.FindChild("icon").gameObject.SetActive(false);
                        this.m_slider.transform.FindChild("null").gameObject.SetActive(true);
                        this.m_slider.transform.FindChild("bei").GetComponent<UISprite>().spriteName = "kuafutianti_0017";
                    }
                }
            }
            else
            {
                // No tier matches the score, so the title, progress bar and score text are
                // blanked.
                this.m_nameTitle.text = string.Empty;
                this.m_slider.value = 0f;
                this.m_nameProgress.text = string.Empty;
            }
        }

        /// <summary>
        /// Whole seconds since the match stamp in CrossServerMgr's model, with the fraction cut
        /// off. With a stamp of 100 and Time.time at 130.7 it is 30. The stamp lives in the shared
        /// model, so it outlasts this panel.
        /// </summary>
        public int cd =>
            ((int) (Time.time - CrossServerMgr.GetInstance().V_Model.CountDown));

        /// <summary>
        /// Registers the panel as the window's CrossServerMain and resets every label before Start
        /// runs.
        /// </summary>
        private void Awake()
        {
            WinCrossServer server = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinCrossServer) as WinCrossServer;
            if (server)
            {
                server.CrossServerMain = this;
            }
            this.Refresh();
        }

        /// <summary>
        /// Switches the owning window to tab 13; Start binds it to the reward icon's click.
        /// </summary>
        private void showtips()
        {
            WinCrossServer server = (UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinCrossServer)) as WinCrossServer;
            if (server != null)
            {
                server.F_ShowIndexTab(13);
            }
        }

        private void Start()
        {
            EventDelegate.Add(this.m_slider.transform.FindChild("icon").GetComponent<UIButton>().onClick, new EventDelegate.Callback(this.showtips));
            this.m_icon.spriteName = string.Empty;
            EventDelegate.Add(this.m_StartMatch.onClick, new EventDelegate.Callback(this.StartMatch));
            // Ladder config 8 holds a '_'-separated string whose second part is the attempt price.
            // TryParse leaves money at 0 if that part is not a number.
            if (DBMgr.GetInstance().V_CrossServerConfigDB.getLadderconfig(8) != null)
            {
                string q_string_value = DBMgr.GetInstance().V_CrossServerConfigDB.getLadderconfig(8).q_string_value;
                if (q_string_value.Split(new char[] { '_' }).Length > 1)
                {
                    int.TryParse(q_string_value.Split(new char[] { '_' })[1], out this.money);
                }
            }
            this.lbls = this.m_CancelMatch.transform.GetComponentsInChildren<UILabel>(true)[0];
            // Resumes a countdown that began before this panel was created: the stamp is positive
            // and fewer than CD seconds have passed. Example: with CD 60 and a stamp set 20
            // seconds ago, the label shows 40 and keeps ticking. CancelMatch sets the stamp to
            // zero, which prevents resuming.
            if ((this.cd < this.CD) && (CrossServerMgr.GetInstance().V_Model.CountDown > 0f))
            {
                this.match = true;
                this.m_state1.text = Localization.Get("design_CrossServer_12");
                this.m_state2.text = string.Empty;
                if (this.lbls)
                {
                    this.lbls.text = Localization.Format("design_CrossServer_14", new object[] { this.CD - this.cd });
                }
                this.m_state1.transform.parent.gameObject.SetActive(true);
                this.m_state1.transform.localPosition = new Vector3(0f, 0f, 0f);
                // Fires every 1000 ms with no limit. Each tick refreshes the remaining seconds and
                // cancels the match once cd reaches CD. The this != null check skips the body
                // after the Unity object is destroyed.
                this.timer = TimerHeap.AddTimer(0x3e8, 0x3e8, delegate {
                    if (this != null)
                    {
                        this.m_state2.text = string.Empty;
                        this.m_state1.transform.parent.gameObject.SetActive(true);
                        if (this.lbls)
                        {
                            this.lbls.text = Localization.Format("design_CrossServer_14", new object[] { this.CD - this.cd });
                        }
                        if (this.cd >= this.CD)
                        {
                            this.CancelMatch();
                        }
                    }
                }, 0);
                this.m_CancelMatch.gameObject.SetActive(true);
                this.m_StartMatch.gameObject.SetActive(false);
                BaseWindow baseWindow = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinCrossServer);
                // While the window's opening effect is still playing, the effect loop waits for
                // V_OnEffectFinish; otherwise it starts at once.
                if ((baseWindow != null) && baseWindow.m_bPlayEffect)
                {
                    EventDelegate.Add(baseWindow.V_OnEffectFinish, new EventDelegate.Callback(this.ShowEffect));
                }
                else
                {
                    this.ShowEffect();
                }
            }
            WinCrossServer server = UIManager.GetInstance().F_GetWindowByType(EM_WinType.WinCrossServer) as WinCrossServer;
            // Replays the load message the window already holds when RefreshLoadPanelMessage has
            // not yet run for this panel.
            if ((server && !this.init) && (server.LoadPanelMessage != null))
            {
                this.RefreshLoadPanelMessage(server.LoadPanelMessage);
            }
        }

        /// <summary>
        /// Stops both timers so their callbacks do not touch this panel after it is destroyed. The
        /// shared stamp is left as it is, so a reopened panel resumes the countdown.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (this.timer > 0)
            {
                TimerHeap.DelTimer(this.timer);
            }
            this.timer = 0;
            if (this.timer22 > 0)
            {
                TimerHeap.DelTimer(this.timer22);
            }
            this.timer22 = 0;
        }

        /// <summary>
        /// Hides the right-hand job icons 1 to 5 and activates the effect container. It then
        /// collects each child of the container into li, hidden, and starts the loop with timer2
        /// after 10 ms.
        /// </summary>
        private void ShowEffect()
        {
            for (int i = 1; i <= 5; i++)
            {
                Transform transform = this.m_righticon.transform.FindChild(i.ToString());
                if (transform)
                {
                    transform.gameObject.SetActive(false);
                }
            }
            GameObject gameObject = base.transform.FindChild("Container/right/effect").gameObject;
            if (gameObject)
            {
                gameObject.SetActive(true);
                for (int j = 0; j < gameObject.transform.childCount; j++)
                {
                    this.li.Add(gameObject.transform.GetChild(j).gameObject);
                    gameObject.transform.GetChild(j).gameObject.SetActive(false);
                }
                this.timer22 = TimerHeap.AddTimer(10, 0, new Action(this.timer2), 0);
            }
        }

        /// <summary>
        /// One step of the effect loop. It first deletes its own timer, and stops there when
        /// matching has ended or the panel is destroyed. Otherwise it rewinds and re-enables every
        /// tween under each child and puts each child back at the origin, hidden. It then shows
        /// li[index], advances index and schedules itself again after 1200 ms, so exactly one child
        /// is visible per step.
        /// </summary>
        private void timer2()
        {
            if (!this.match || (this == null))
            {
                if (this.timer22 > 0)
                {
                    TimerHeap.DelTimer(this.timer22);
                }
                this.timer22 = 0;
            }
            else
            {
                if (this.timer22 > 0)
                {
                    TimerHeap.DelTimer(this.timer22);
                }
                this.timer22 = 0;
                using (List<GameObject>.Enumerator enumerator = this.li.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        GameObject current = enumerator.Current;
                        UITweener[] componentsInChildren = current.GetComponentsInChildren<UITweener>(true);
                        foreach (UITweener tweener in componentsInChildren)
                        {
                            tweener.ResetToBeginning();
                            tweener.enabled = true;
                        }
                        current.transform.localPosition = Vector3.zero;
                        current.SetActive(false);
                    }
                }
                this.li[this.index].SetActive(true);
                // Wraps at the end of li: with three children, index goes 0, 1, 2, 0.
                this.index = ((this.index + 1) >= this.li.Count) ? 0 : (this.index += 1);
                this.timer22 = TimerHeap.AddTimer(0x4b0, 0, new Action(this.timer2), 0);
            }
        }

        /// <summary>
        /// Handles a found opponent. The countdown timer is stopped, and CancelMatch restores the
        /// idle state and clears the shared stamp. Then the matched texts are shown and the right
        /// side is filled from the message; msg.platform goes into the server label and the
        /// platform label is left empty.
        /// </summary>
        public void RefreshLadderApply(ResLadderApplyMessage msg)
        {
            this.match = false;
            if (this.timer > 0)
            {
                TimerHeap.DelTimer(this.timer);
                this.timer = 0;
            }
            this.CancelMatch();
            this.m_state1.transform.parent.gameObject.SetActive(true);
            this.m_state1.text = Localization.Get("design_CrossServer_9");
            this.m_state2.text = Localization.Get("design_CrossServer_10");
            this.m_state1.transform.localPosition = new Vector3(0f, 13f, 0f);
            this.m_rightname.text = msg.name;
            Util.F_SetLevelState(msg.level, this.m_rightlvsp, this.m_rightlv, true);
            this.m_rightplatform.text = string.Empty;
            this.m_rightserver.text = msg.platform;
            // The switch effect is turned off and turned on again 5 ms later by a one-shot timer,
            // so it plays again. The callback first checks that the panel still exists.
            base.transform.FindChild("Container/eff/tx_tt_switch").gameObject.SetActive(false);
            TimerHeap.AddTimer(5, 0, delegate {
                if (this != null)
                {
                    base.transform.FindChild("Container/eff/tx_tt_switch").gameObject.SetActive(true);
                }
            }, 0);
            for (int i = 1; i <= 5; i++)
            {
                Transform transform = this.m_righticon.transform.FindChild(i.ToString());
                if (transform)
                {
                    transform.gameObject.SetActive(false);
                }
            }
            // Job values above 10 are divided by 100 to get the icon child's name: 300 gives 3,
            // while 3 stays 3.
            int jobIconIndex = (msg.job > 10) ? (msg.job / 100) : msg.job;
            Transform jobIcon = this.m_righticon.transform.FindChild(jobIconIndex.ToString());
            if (jobIcon)
            {
                jobIcon.gameObject.SetActive(true);
            }
            // CancelMatch above shows the start button again, so both buttons are hidden here.
            this.m_CancelMatch.gameObject.SetActive(false);
            this.m_StartMatch.gameObject.SetActive(false);
        }

        /// <summary>
        /// Resets the panel to its idle look and fills the left side from the local player. This
        /// covers the name, the level, the job icon (F_GetRealJob divided by 100) and the selected
        /// server's name when every link of that chain is present.
        /// </summary>
        public void Refresh()
        {
            this.m_opentime.text = string.Empty;
            this.m_winTimes.text = string.Format(Localization.Get("design_CrossServer_4"), 0);
            this.m_iconTitle.spriteName = "kuafutianti_0012";
            this.m_winTimes.text = string.Format(Localization.Get("design_CrossServer_4"), 0);
            this.m_win1.text = string.Empty;
            this.m_win2.text = string.Empty;
            this.m_win3.text = string.Empty;
            this.m_state1.text = string.Empty;
            this.m_state2.text = string.Empty;
            this.m_state1.transform.parent.gameObject.SetActive(false);
            this.m_rightname.text = string.Empty;
            this.m_rightlvsp.spriteName = string.Empty;
            this.m_rightlv.text = string.Empty;
            this.m_rightplatform.text = string.Empty;
            this.m_rightserver.text = string.Empty;
            this.m_leftname.text = BattleMgr.GetInstance().V_UserModel.V_Name;
            Util.F_SetLevelState(BattleMgr.GetInstance().V_UserModel.V_Level, this.m_leftlvsp, this.m_leftlv, true);
            this.m_leftplatform.text = string.Empty;
            if (BattleMgr.GetInstance().V_UserModel != null)
            {
                for (int i = 1; i <= 5; i++)
                {
                    Transform transform = this.m_lefticon.transform.FindChild(i.ToString());
                    if (transform)
                    {
                        transform.gameObject.SetActive(false);
                    }
                }
                int jobIconIndex = ((int) BattleMgr.GetInstance().V_UserModel.F_GetRealJob()) / 100;
                Transform jobIcon = this.m_lefticon.transform.FindChild(jobIconIndex.ToString());
                if (jobIcon)
                {
                    jobIcon.gameObject.SetActive(true);
                }
                this.m_leftserver.text = string.Empty;
                if ((((SelectServerMgr.GetInstance() != null) && (SelectServerMgr.GetInstance().V_SelectServerMode != null)) && (SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem != null)) && !string.IsNullOrEmpty(SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.name))
                {
                    this.m_leftserver.text = SelectServerMgr.GetInstance().V_SelectServerMode.V_CurServerItem.name;
                }
            }
        }

        /// <summary>
        /// Guards run in order, and each failing guard only shows a system tip. The tips are 185019
        /// when the activity is closed, 185003 or 185004 when no attempts are left (185003 when
        /// purchases remain), and 185016 when the current map has q_map_zones 1.
        /// </summary>
        private void StartMatch()
        {
            if (!this.openActivity)
            {
                CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(185019);
                if (systemMessageConfig != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { systemMessageConfig.q_system_message }, false, true);
                }
            }
            else if (this.m_LeftChallengeTime <= 0)
            {
                int messageId = (this.buyUseCount > 0) ? 185003 : 185004;
                CSystemmessage msg = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(messageId);
                if (msg != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { msg.q_system_message }, false, true);
                }
            }
            else if (SceneMgr.GetInstance().V_CurrentMapInfo.q_map_zones == 1)
            {
                CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(185016);
                if (systemMessageConfig != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { systemMessageConfig.q_system_message }, false, true);
                }
            }
            else
            {
                // A player in a team gets a confirmation. Confirming only requests leaving the
                // team and then returns, so matching needs another press.
                if (TeamMgr.GetInstance().V_Model.F_HaveTeam())
                {
                    UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, delegate (BaseAlert view) {
                        SystemTwoAlert alert = view as SystemTwoAlert;
                        if (alert != null)
                        {
                            alert.F_Refresh(DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(185017).q_system_message, string.Empty, string.Empty, string.Empty, 0);
                        }
                    }, delegate (EM_AlertType type, object[] b) {
                        if ((b != null) && ((b.Length > 0) && ((bool) b[0])))
                        {
                            TeamMgr.GetInstance().V_NetLogic.F_ReqToleaveTeam(BattleMgr.GetInstance().V_UserModel.V_ID, 1);
                        }
                    }, false, false);
                    return;
                }
                // An active quick-team match is cancelled before applying.
                if (TeamMgr.GetInstance().V_Model.V_MatchTargetId > 0)
                {
                    TeamMgr.GetInstance().V_NetLogic.F_ReqOffQuickTeam();
                }
                // The stamp is set one second in the past, so cd already reads 1: with CD 30 the
                // label first shows 29.
                CrossServerMgr.GetInstance().V_Model.CountDown = Time.time - 1f;
                CrossServerMgr.GetInstance().V_NetLogic.ReqLadderApplyMessage();
                this.match = true;
                this.m_state1.text = Localization.Get("design_CrossServer_12");
                this.m_state1.transform.localPosition = new Vector3(0f, 0f, 0f);
                this.m_state2.text = string.Empty;
                if (this.lbls)
                {
                    this.lbls.text = Localization.Format("design_CrossServer_14", new object[] { this.CD - this.cd });
                }
                this.m_state1.transform.parent.gameObject.SetActive(true);
                // The same one-second countdown as the resumed one in Start, with an added
                // gameObject check.
                this.timer = TimerHeap.AddTimer(0x3e8, 0x3e8, delegate {
                    if ((this != null) && (base.gameObject != null))
                    {
                        this.m_state2.text = string.Empty;
                        this.m_state1.transform.parent.gameObject.SetActive(true);
                        if (this.lbls)
                        {
                            this.lbls.text = Localization.Format("design_CrossServer_14", new object[] { this.CD - this.cd });
                        }
                        if (this.cd >= this.CD)
                        {
                            this.CancelMatch();
                        }
                    }
                }, 0);
                this.m_CancelMatch.gameObject.SetActive(true);
                this.m_StartMatch.gameObject.SetActive(false);
                this.ShowEffect();
            }
        }

        /// <summary>
        /// Match time limit in seconds, from ladder config 0x11. It is 0 when the row is missing or
        /// its value is not positive; then the first tick ends the match, because cd is already at
        /// least 1.
        /// </summary>
        private int CD
        {
            get
            {
                CLadderconfig ladderconfig = DBMgr.GetInstance().V_CrossServerConfigDB.getLadderconfig(0x11);
                if ((ladderconfig != null) && (ladderconfig.q_int_value > 0))
                {
                    return ladderconfig.q_int_value;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns the panel to idle. It stops both timers, hides the effect container and sets the
        /// shared stamp to zero so that Start does not resume. It also swaps the buttons, clears
        /// and hides the state texts, and shows the right icon with child "5" active. No request is
        /// sent from this method.
        /// </summary>
        private void CancelMatch()
        {
            if (this.timer > 0)
            {
                TimerHeap.DelTimer(this.timer);
            }
            this.timer = 0;
            if (this.timer22 > 0)
            {
                TimerHeap.DelTimer(this.timer22);
            }
            this.timer22 = 0;
            base.transform.FindChild("Container/right/effect").gameObject.SetActive(false);
            CrossServerMgr.GetInstance().V_Model.CountDown = 0f;
            this.match = false;
            this.m_CancelMatch.gameObject.SetActive(false);
            this.m_StartMatch.gameObject.SetActive(true);
            this.m_state2.text = this.m_state1.text = string.Empty;
            this.m_state1.transform.localPosition = new Vector3(0f, 13f, 0f);
            this.m_state1.transform.parent.gameObject.SetActive(false);
            this.m_righticon.SetActive(true);
            this.m_righticon.transform.FindChild("5").gameObject.SetActive(true);
        }

        /// <summary>
        /// Replaces the placeholders "[#s1]", "[#s2]" and so on with the string form of objs, in
        /// order: "Cost [#s1]" with 50 gives "Cost 50". Placeholders without a matching argument
        /// stay in the text.
        /// </summary>
        public static string F_ParseStaticStr(string content, params object[] objs)
        {
            string str = content;
            for (int i = 0; i < objs.Length; i++)
            {
                string replacement = objs[i].ToString();
                str = str.Replace("[#s" + (i + 1) + "]", replacement);
            }
            return str;
        }

        /// <summary>
        /// Buys an extra attempt. With no purchases left it only shows tip 185002. When
        /// F_RemindOver is true for m_Remindid, the request goes out without a prompt. Otherwise a
        /// confirmation shows message 185012, with "/n" turned into line breaks and the price
        /// inserted.
        /// </summary>
        public void AddTimes()
        {
            if (this.buyUseCount <= 0)
            {
                CSystemmessage systemMessageConfig = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(185002);
                if (systemMessageConfig != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { systemMessageConfig.q_system_message }, false, true);
                }
            }
            else if (TaskMgr.GetInstance().v_model.V_TaskRemind.F_RemindOver(this.m_Remindid))
            {
                CrossServerMgr.GetInstance().V_NetLogic.ReqLadderBuyCount();
            }
            else
            {
                UIManager.GetInstance().F_ShowAlert(EM_AlertType.SystemTwoAlert, null, delegate (BaseAlert view) {
                    CSystemmessage systemMessPecific = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(185012);
                    SystemTwoAlert alert = view as SystemTwoAlert;
                    if ((alert != null) && (systemMessPecific != null))
                    {
                        alert.F_Refresh(F_ParseStaticStr(systemMessPecific.q_system_message.Replace("/n", "\n"), new object[] { this.money }), string.Empty, string.Empty, string.Empty, this.m_Remindid);
                    }
                }, delegate (EM_AlertType type, object[] b) {
                    if ((b != null) && ((b.Length > 0) && ((bool) b[0])))
                    {
                        long num = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.GOLD);
                        long num2 = BattleMgr.GetInstance().V_UserModel.F_GetProperty(EM_Property.BINDGOLD);
                        // The buy-gold panel opens only when both gold and bound gold are below
                        // the price; having enough of either sends the purchase request.
                        if ((num < this.money) && (num2 < this.money))
                        {
                            UIManager.GetInstance().F_ShowBuyGoldPanel(null, false);
                        }
                        else
                        {
                            CrossServerMgr.GetInstance().V_NetLogic.ReqLadderBuyCount();
                        }
                    }
                }, true, false);
            }
        }

        /// <summary>
        /// Asks the server for the ladder task data; no window is opened here.
        /// </summary>
        public void OpenTask()
        {
            CrossServerMgr.GetInstance().V_NetLogic.ReqLoadLadderTaskMessage();
        }

        public void OpenShop()
        {
        }

        /// <summary>
        /// Opens the rank window and sets its V_RankType to 7 in the setup callback.
        /// </summary>
        public void OpenRank()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinRank, true, delegate (BaseWindow v) {
                ((WinRank) v).V_RankType = 7;
            }, true, false, false);
        }

        public void OpenTips()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.WinCrossServerTips, true, null, true, false, false);
        }
    }
}
