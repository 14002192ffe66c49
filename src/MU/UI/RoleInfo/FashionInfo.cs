/*
 * Wardrobe tab that renders a cloned player avatar into a texture and shows the wardrobe level,
 * experience bar and total attributes from FashionMgr's model. It also shows the three equipped
 * costume icons and their red-dot hints. Start binds model and item events, requests fresh data
 * and fills the view from the model as it stands; OnDestroy unbinds the same handlers and frees
 * the render texture. FashionDataHandle resets the level state and sets the bar directly.
 * FashionMiscHandle keeps the previously shown level and experience so that SetExpAnim and Update
 * can animate the bar across each gained level and end with a level-up tip.
 */
using static Core.MVC.Notifier;
using MU.Data.Config;
using UnityEngine;
using MU.Property;
using MU.Define;
using MU.UI.Base;
using MU.Manager;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using Core.Panel;
using MU.Scence.Battle.EntityView;
using Core.Timer;
using MU.UI.RoleInfo;
using MU.Entity;
using MU.Bag;

namespace MU.UI.RoleInfo
{
    public class FashionInfo : Core.Panel.BaseTabPanel
    {
        /// <summary>
        /// Frames the bar animation spends per level; MAX_COUNT caps a multi-level fill at 60
        /// frames, which is reached at three levels.
        /// </summary>
        const int NUM_PER_COUNT = 20;
        const int MAX_COUNT = (NUM_PER_COUNT * 3);

        #region fields

        [SerializeField]
        private UITexture m_showTexture;

        [SerializeField]
        private GameObject m_questionButton;//衣橱说明button

        [SerializeField]
        private UILabel m_attributeHp;//血量

        [SerializeField]
        private UILabel m_attributeAttack;//攻击力

        [SerializeField]
        private UILabel m_attributeDefense;//防御力

        [SerializeField]
        private UILabel m_fashionLevel;//等级

        [SerializeField]
        private UILabel m_fashionLevelDescribe;//经验描述

        [SerializeField]
        private FashionAttribute m_Attribute;         //衣橱加成属性显示描述

        [SerializeField]
        private FashionItem _iconArmor;

        [SerializeField]
        private FashionItem _iconWeapon;

        [SerializeField]
        private FashionItem _iconWeaponOther;

        [SerializeField]
        private GameObject _hideToggle;

        [SerializeField]
        private UISlider m_Slider;

        [SerializeField]
        private FashionLvUpTip m_LvUpTip;

        [SerializeField]
        GameObject _redHot;

        [SerializeField]
        GameObject _armorHot;

        [SerializeField]
        GameObject _mainHandHot;

        [SerializeField]
        GameObject _secondHandHot;

        /// <summary>
        /// Holder for the avatar copy that the render texture looks at; it carries the UserView.
        /// </summary>
        private GameObject m_cloneObj;
        private UserView m_UserView;
        /// <summary>
        /// Set once the avatar has loaded and its idle clip has been started, so that block in
        /// Update runs only once.
        /// </summary>
        private bool m_bObjLoad;
        /// <summary>
        /// False only while an equipped wing still has to get its idle clip; it starts true so that
        /// Update does not poll before the avatar loads.
        /// </summary>
        private bool m_bWingLoad = true;
        /// <summary>
        /// Handle from RenderTexMgr, needed again in OnDestroy to free the texture.
        /// </summary>
        private int m_iTexIndex;
        /// <summary>
        /// Level at which the current animation started; OnLvUp moves it to the reached level so a
        /// tip is only raised for new gains.
        /// </summary>
        private int m_StartLv;
        /// <summary>
        /// Experience last passed to SetExpAnim, used as the starting point for the gain shown by
        /// FloatAddExp.
        /// </summary>
        private int m_CurExp;
        /// <summary>
        /// Bar fraction at which the animation stops on the final level.
        /// </summary>
        private float m_EndVal;
        private bool m_IsGrow;
        /// <summary>
        /// Amount added to the slider on each frame while m_IsGrow is set.
        /// </summary>
        private float m_GrowVal;
        private bool m_IsFullLv;
        /// <summary>
        /// Level the bar currently shows during an animation; Update raises it one step each time
        /// the bar fills.
        /// </summary>
        private int m_LastLv;
        /// <summary>
        /// Target level from the model.
        /// </summary>
        private int m_CurLv;


        #endregion

        #region override

        void Start()
        {
            // Makes the icons' own click do nothing; this panel shows the tips through
            // ShowIconTips instead.
            _iconArmor.V_ShowTip = true;
            _iconWeapon.V_ShowTip = true;
            _iconWeaponOther.V_ShowTip = true;
            Init(FashionMgr.GetInstance().Model);

            BindModel(EM_FashionEventType.FashionData, FashionDataHandle);//法衣数据刷新
            BindModel(EM_FashionEventType.FashionMiscChange, FashionMiscHandle);
            BindModel(EM_FashionEventType.FashionChange, FashionChangeHandle); //装备法衣刷新
            BindModel(EM_FashionEventType.FashionActive, FashionActiveHandle);//激活法衣刷新
            EventMgr.GetInstance().AddEventHandler(EM_EventType.ItemChanged.ToString(), ItemChangedHandle);
            UIEventListener.Get(m_questionButton).onPress = OnPressFashionQuestion;
            ShowRoleView();
            // Only sends the request; the two calls below fill the red dots and the level display
            // from the model's current data.
            FashionMgr.GetInstance().Logic.ReqFashionData();
            ItemChangedHandle();
            
            FashionDataHandle();
        }

        protected override void OnDestroy()
        {
            UnBindModel(EM_FashionEventType.FashionData, FashionDataHandle);//法衣数据刷新
            UnBindModel(EM_FashionEventType.FashionMiscChange, FashionMiscHandle);
            UnBindModel(EM_FashionEventType.FashionChange, FashionChangeHandle); //装备法衣刷新
            UnBindModel(EM_FashionEventType.FashionActive, FashionActiveHandle);//激活法衣刷新
            EventMgr.GetInstance().RemoveEventHandler(EM_EventType.ItemChanged.ToString(), ItemChangedHandle);
            // Frees the texture created in ShowRoleView.
            RenderTexMgr.GetInstance().F_DelRenderTex(m_iTexIndex);
            base.OnDestroy();
        }
        #endregion

        #region logic


        private void ShowRoleView()
        {
            m_cloneObj = new GameObject("cloneAvatar");

            m_showTexture.gameObject.SetActive(true);

            m_UserView = m_cloneObj.AddComponent<UserView>();
            // The clone shows the battle user model's look, but only as a view.
            m_UserView.F_OnlyInitView(BattleMgr.GetInstance().V_UserModel);
            
            m_iTexIndex = RenderTexMgr.GetInstance().F_CreateRenderTex(m_showTexture, string.Empty,
                new Vector3(0, 0, -1.0f), new Vector3(0f, 0f, 0f));
            RenderTexMgr.GetInstance().F_SetLookObj(m_iTexIndex, m_cloneObj, new Vector3(0f, 0f, 0f),
                new Vector3(0f, 180f, 0f), new Vector3(1f, 1f, 1f));
            CEquipItem wingItem = BattleMgr.GetInstance().V_UserModel.F_GetEquipInfoByType(EM_EquWearType.Wing);

            // With a wing equipped, the avatar is drawn smaller (0.5 against 0.65) on a larger
            // texture (650 against 600) and is moved down by 0.5 instead of 0.6.
            if (wingItem != null)
            {
                m_cloneObj.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                m_showTexture.width = 650;
                m_showTexture.height = 650;
                m_cloneObj.transform.position += new Vector3(0, -0.5f, 0);

            }
            else
            {
                m_cloneObj.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
                m_showTexture.width = 600;
                m_showTexture.height = 600;
                m_cloneObj.transform.position += new Vector3(0, -0.6f, 0);
            }
            
            
        }

        private void Goto()
        {
            // Handles a pending jump request after a timer delay: a resolve request opens the
            // resolve view, and any other request opens the activation window for the CItemBase in
            // its Data. GotoDate is then cleared so the request is handled only once.
            TimerHeap.AddTimer(500, 0, () =>
            {
                var model = FashionMgr.GetInstance().Model;
                if (model.GotoDate != null)
                {
                    if (model.GotoDate.GotoType == EM_FashionGoto.GotoResolve)
                    {
                        OnResolve();
                    }
                    else
                    {
                        CItemBase item = model.GotoDate.Data as CItemBase;
                        if (item != null)
                        {
                            FashionMgr.GetInstance().Model.CacheActiveItem = item;
                            UIManager.GetInstance().F_ShowWin(EM_WinType.FashionActivate);
                        }
                    }
                    model.GotoDate = null;
                }
            });
        }

        /// <summary>
        /// 法衣数据处理
        /// </summary>
        private void FashionDataHandle(params object[] objects)
        {
            var model = FashionMgr.GetInstance().Model;

            // All three level markers are set to the current level, so a full data refresh never
            // plays a level-up animation.
            m_CurLv = model.WardrobeLevel;
            m_StartLv = m_CurLv;
            m_LastLv = m_StartLv;
            CFashionWardrobe curConfig = DBMgr.GetInstance().V_FashionWardrobeDB.GetFashionWardrobeByLevel(model.WardrobeLevel);
            CFashionWardrobe nextConfig = DBMgr.GetInstance().V_FashionWardrobeDB.GetFashionWardrobeByLevel(model.WardrobeLevel + 1);

            if (nextConfig != null)
            {
                m_fashionLevel.text = model.WardrobeLevel.ToString();
                m_fashionLevelDescribe.text = string.Format("{0}/{1}", model.Exp, nextConfig.q_fashion_exp);
                // A zero requirement would make the division meaningless, so the bar is left
                // empty.
                if (nextConfig.q_fashion_exp == 0)
                {
                    m_Slider.value = 0;
                }
                else
                {
                    m_Slider.value = model.Exp * 1f / nextConfig.q_fashion_exp;
                }
            }
            else
            {
                RefreshMax();
            }
            // Without a config for the current level, the bar is forced to empty even at max
            // level.
            if (curConfig == null)
            {
                m_Slider.value = 0;
            }
                
            RefreshWardrobe();
            RefreshEquipIcon();
            _hideToggle.SetActive(!model.Show);
            Goto();
            // The slider already holds the target fraction here, so SetExpAnim normally computes a
            // zero step; the call mainly stores m_CurExp and m_EndVal for the next misc change.
            if (nextConfig != null)
            {
                SetExpAnim(model.Exp, nextConfig.q_fashion_exp);
            }
        }


        //打开服装列表
        public void OnClothesClick()
        {
            FashionMgr.GetInstance().Model.StorageType = EM_EquWearType.Armor;
            UIManager.GetInstance().F_ShowWin(EM_WinType.FashionStorage);
        }

        // 第1武器
        public void OnWeaponClick()
        {
            FashionMgr.GetInstance().Model.StorageType = EM_EquWearType.MainHand;
            UIManager.GetInstance().F_ShowWin(EM_WinType.FashionStorage);
        }

        // 第2武器
        public void OnWeapon2Click()
        {
            FashionMgr.GetInstance().Model.StorageType = EM_EquWearType.SecondHand;
            UIManager.GetInstance().F_ShowWin(EM_WinType.FashionStorage);
        }

        // 显示效果模型
        public void OnIllstarted()
        {
            UIManager.GetInstance().F_ShowWin(EM_WinType.FashionPreview);
        }

        // 分解
        public void OnResolve()
        {
            FashionMgr.GetInstance().ShowFashionResolve();
        }

        //衣橱按钮的说明
        public void OnPressFashionQuestion(GameObject obj, bool isPress)
        {
            if (isPress)
            {
                m_Attribute.Show();
            }
            else
            {
                m_Attribute.Hide();
            }
        }

        public void OnFashionShowChange()
        {
            // Sends the marker's current visibility; the marker is active when model.Show is false
            // and is set again from the model in the data and change handlers.
            FashionMgr.GetInstance().Logic.ReqChangeFashionStatus(_hideToggle.activeSelf);
        }

        public void OnClothesIcon()
        {
            ShowIconTips(EM_EquWearType.Armor);
        }

        public void OnWeaponIcon()
        {
            ShowIconTips(EM_EquWearType.MainHand);
        }

        public void OnWeapon2Icon()
        {
            ShowIconTips(EM_EquWearType.SecondHand);
        }
        #endregion

        #region reflash

        void Update()
        {
            if (m_IsGrow)
            {
                // At max level the bar simply fills and the animation ends.
                if (m_IsFullLv)
                {
                    m_Slider.value = 1;
                    m_IsGrow = false;
                    return;
                }
                // A step below 0.001, including the zero step of an unchanged level, ends the
                // animation at once.
                if (m_GrowVal < 0.001f)
                {
                    m_IsGrow = false;
                    return;
                }

                float val = m_Slider.value;
                val += m_GrowVal;
                m_Slider.value = val;
                // While the shown level trails the target, the bar fills to the top, the label
                // rises one level and the bar restarts from zero. E.g. going from level 3 at 0.5
                // to level 5 at 0.25, it fills twice and then runs the final segment.
                if (m_LastLv < m_CurLv)//跨阶段经验
                {
                    if (val > 0.99f)
                    {
                        m_LastLv++;
                        SetLv(m_LastLv);
                        m_Slider.value = 0;
                    }
                }
                else
                {
                    // On the final level the bar snaps to m_EndVal, and the tip is raised only if
                    // the level rose since the animation began.
                    if (val >= m_EndVal)
                    {
                        m_Slider.value = m_EndVal;
                        if (m_StartLv < m_CurLv)
                        {
                            OnLvUp(m_StartLv, m_CurLv);
                        }
                        m_IsGrow = false;
                    }
                }
            }
            // Waits until the avatar model exists and then plays its idle clip; the wing is marked
            // as pending only if one is equipped.
            if (m_bObjLoad == false && m_UserView != null && m_UserView.F_GetEntityAvatar() != null)
            {
                Animator ainstor = m_UserView.F_GetEntityAvatar().GetComponent<Animator>();
                ainstor.Play("establish_idle1");
                CEquipItem item = BattleMgr.GetInstance().V_UserModel.F_GetEquipItem(EM_EquWearType.Wing);
                if (item != null)
                {
                    m_bWingLoad = false;
                }
                else
                {
                    m_bWingLoad = true;
                }
                
                m_bObjLoad = true;
            }
            // Polls each frame until the wing object appears, then plays its idle clip once.
            if (!m_bWingLoad && m_UserView != null)
            {
                Transform tranWingTemp = m_UserView.F_GetWeaponObj(EM_EquWearType.Wing);
                if (tranWingTemp != null)
                {
                    Animator winginstor = tranWingTemp.GetComponent<Animator>();
                    winginstor.Play("establish_idle1");
                    m_bWingLoad = true;
                }
                
            }
        }

        /// <summary>
        /// 经验条动画
        /// </summary>
        private void SetExpAnim(int val, int maxVal)
        {
            m_CurExp = val;
            m_fashionLevelDescribe.text = string.Format("{0}/{1}", val, maxVal);
            m_EndVal = val * 1f / maxVal;
            float val1 = m_Slider.value;
            if (m_LastLv < m_CurLv)
            {
                // The distance is the rest of the current bar, plus a full bar for each level in
                // between, plus the final fraction: offsetLv - val1 + m_EndVal. E.g. two levels
                // from 0.5 to 0.25 gives 1.75 / 40 ≈ 0.044 per frame. Past three levels the
                // divisor stays at 60.
                int offsetLv = (m_CurLv - m_LastLv);
                if (offsetLv > 3)
                {
                    m_GrowVal = (offsetLv  - val1 + m_EndVal) / (MAX_COUNT);
                }
                else
                {
                    m_GrowVal = (offsetLv - val1 + m_EndVal) / (NUM_PER_COUNT * offsetLv);
                }
            }
            else if(m_LastLv == m_CurLv)
            {
                // Without a level change the bar only moves forward; a lower target leaves it
                // where it is.
                if (m_EndVal > val1)
                {
                    m_GrowVal = (m_EndVal - val1) / NUM_PER_COUNT;
                }
                else
                {
                    m_GrowVal = 0f;
                }
                
            }
            m_IsGrow = true;
        }

        private void SetLv(int lv)
        {
            m_fashionLevel.text = lv.ToString();
        }

        private void OnLvUp(int lv, int tolv)
        {
            m_LvUpTip.gameObject.SetActive(true);
            m_LvUpTip.F_Refresh(lv, tolv);
            // Stops the same gain from raising the tip again.
            m_StartLv = tolv;
            EventMgr.GetInstance().RaiseEvent(EM_EventType.PlaySound.ToString(), EM_EventSoundType.CommomComplete);
        }

        private void FashionMiscHandle(params object[] objects)
        {
            var model = FashionMgr.GetInstance().Model;
            // The level shown before this change goes into m_LastLv and m_StartLv, and the new
            // level into m_CurLv; Update then walks the bar through each gained level.
            m_LastLv = m_CurLv;
            m_StartLv = m_CurLv;
            m_CurLv = model.WardrobeLevel;
            CFashionWardrobe curConfig = DBMgr.GetInstance().V_FashionWardrobeDB.GetFashionWardrobeByLevel(model.WardrobeLevel);
            CFashionWardrobe nextConfig = DBMgr.GetInstance().V_FashionWardrobeDB.GetFashionWardrobeByLevel(model.WardrobeLevel + 1);

            if (nextConfig != null)
            {
                // Must run before SetExpAnim overwrites m_CurExp.
                FloatAddExp(m_CurExp, m_LastLv, model.Exp, m_CurLv);
                m_fashionLevel.text = model.WardrobeLevel.ToString();
                m_IsFullLv = false;
                SetExpAnim(model.Exp, nextConfig.q_fashion_exp);   
            }
            else
            {
                // At max level the gain is counted up to zero experience in the last level.
                FloatAddExp(m_CurExp, m_LastLv, 0, m_CurLv);
                m_fashionLevel.text = "MAX";
                SetExpAnim(model.Exp, curConfig.q_fashion_exp);
                m_fashionLevelDescribe.text = "MAX";
                m_IsFullLv = true;    
            }
            if (curConfig == null)
            {
                m_Slider.value = 0;
            }


                
            RefreshWardrobe();
            RefreshHot();
        }

        //强制升级成功
        private void FloatAddExp(int lastExp, int lastLv, int newExp, int newLv)
        {
            // The gain is the new experience minus the old, plus the requirement of each level
            // crossed. E.g. going from 80 at level 2 to 30 at level 3, where level 3 needs 100,
            // gives 30 - 80 + 100 = 50. With equal levels it is just the difference, and the tip
            // is still shown.
            int val = newExp - lastExp;
            while(lastLv < newLv)
            {
                CFashionWardrobe config = DBMgr.GetInstance().V_FashionWardrobeDB.GetFashionWardrobeByLevel(++lastLv);
                if (config != null)
                {
                    val += config.q_fashion_exp;
                }
            }
            object[] args = new object[] {string.Format(Localization.Get("design_fashion_desc3"), val)};
            UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemAddExpTips, args);
        }

        private void RefreshMax()
        {
            m_fashionLevel.text = "MAX";
            m_fashionLevelDescribe.text = "MAX";
            m_Slider.value = 1;
        }

        private void FashionChangeHandle(params object[] objects)
        {
            var model = FashionMgr.GetInstance().Model;
            // Rebuilds the avatar's costume, then refreshes the icons and hide marker and closes
            // every open tip.
            m_UserView.OnFashionRefresh();
            RefreshEquipIcon();
            _hideToggle.SetActive(!model.Show);
            UtilTip.F_CloseAllTip();
        }

        void ItemChangedHandle(params object[] objects)
        {
            RefreshHot();
        }

        void FashionActiveHandle(params object[] objects)
        {
            RefreshHot();
            RefreshWardrobe();
        }

        private void RefrshIcon(FashionItem fashion, CItem item)
        {
            fashion.F_InitItem(item);
        }

        /// <summary>
        /// 刷新装备法衣图标
        /// </summary>
        private void RefreshEquipIcon()
        {
            var model = FashionMgr.GetInstance().Model;
            RefrshIcon(_iconArmor, model.ArmorFashion);
            RefrshIcon(_iconWeapon, model.WeaponFashion);
            RefrshIcon(_iconWeaponOther, model.WeaponOtherFashon);
        }

        private void ShowIconTips(EM_EquWearType type)
        {
            var model = FashionMgr.GetInstance().Model;
            CItem item = model.GetFashionItemByType(type);
            if (item != null)
            {
                // Wrapped in a CEquipItem so that the shared tip can show it; an empty slot shows
                // nothing.
                CEquipItem equip = new CEquipItem(item);
                UtilTip.F_ShowTip(equip, EM_ItemTipType.Fashion);
            }
            
        }

        /// <summary>
        /// 刷新一键激活加成属性
        /// </summary>
        private void RefreshWardrobe()
        {
            string str = FashionMgr.GetInstance().Model.F_GetAllActiveFashionAttr();
            // The parsed values are read as attack, defense and HP at indices 0 to 2, so the
            // result needs at least three entries.
            string[] result = FashionModel.ParseAttributeValue(str);
            m_attributeAttack.text = result[0];
            m_attributeDefense.text = result[1];
            m_attributeHp.text = result[2];
        }

        private void RefreshHot()
        {
            // The main red dot shows whether anything can be resolved; each slot dot comes from
            // GetCanActiveState.
            _redHot.SetActive(FashionMgr.GetInstance().IsCanResolve());
            RefreshHotActive();
        }

        private void RefreshHotActive()
        {
            bool armor;
            bool weapon;
            bool weaponOther;
            FashionMgr.GetInstance().Model.GetCanActiveState(out armor, out weapon, out weaponOther);
            _armorHot.SetActive(armor);
            _mainHandHot.SetActive(weapon);
            _secondHandHot.SetActive(weaponOther);
        }
        #endregion
    }
}
