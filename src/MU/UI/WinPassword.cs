/*
 * Runs the secondary-password window, which has four panels: set, change, clear and unlock. Other
 * code calls the public Refresh methods to show exactly one panel. Start wires every control and
 * builds the security-question drop-down from the security config. Passwords are typed on a pop-up
 * KeyBoard and cut to 8 characters. Answers are trimmed of spaces and checked character by
 * character. Each submit handler shows a system-message tip and returns at the first failed check.
 * Otherwise it sends its request through the bag net logic and closes the window.
 */
using UnityEngine;
using System.Collections.Generic;
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Scence.Battle;
using MU.Entity;
using MU.Manager;
using MU.Bag;
namespace MU.UI
{
    /// <summary>
    /// 二级密码界面
    /// </summary>
    public class WinPassword : BaseWindow
    {
        #region property
        //窗口button
        [SerializeField]
        private UIButton m_btnClose1;
        [SerializeField]
        private UIButton m_btnClose2;
        [SerializeField]
        private UIButton m_btnClose3;

        #region 设置密码界面
        [SerializeField]
        private GameObject m_SetPassword;
        [SerializeField]
        private UILabel m_lblPassword_set;
        [SerializeField]
        private UILabel m_lblQuestion_set;
        [SerializeField]
        private UIEventTrigger m_TriggerQuestion_set;
        [SerializeField]
        private UIEventTrigger m_TriggerPassword_set;
        [SerializeField]
        private UIInput m_InputAnswer_set;
        [SerializeField]
        private UIButton m_btnSetPassword;
        [SerializeField]
        private UIToggle m_TogSign_Set;
        #endregion 设置密码界面

        #region 更改密码界面
        [SerializeField]
        private GameObject m_ChangePassword;
        [SerializeField]
        private UILabel m_lblQuestion_change;
        [SerializeField]
        private UIEventTrigger m_TriggerQuestion_change;
        [SerializeField]
        private UIInput m_InputAnswer_change;
        [SerializeField]
        private UILabel m_lblNewPassword;
        [SerializeField]
        private UIEventTrigger m_TriggerPassword_change;
        [SerializeField]
        private UIButton m_btnChangePassword;
        #endregion 更改密码界面

        #region 清楚密码界面

        [SerializeField]
        private GameObject m_ClearPassword;
        [SerializeField]
        private UIEventTrigger m_TriggerQuestion_clear;
        [SerializeField]
        private UILabel m_lblQuestion_clear;
        [SerializeField]
        private UIInput m_InputAnswer_clear;
        [SerializeField]
        private UIButton m_btnClearPassword;
        #endregion 清楚密码界面

        #region 解锁密码界面
        [SerializeField]
        private GameObject m_UnlockPassword;
        [SerializeField]
        private UILabel m_LblUnlockPassword;
        [SerializeField]
        private UIEventTrigger m_TriggerPassword_Unlock;
        [SerializeField]
        private UIButton m_btnUnlockPassword;
        #endregion 解锁密码界面
        #region 问题打开面板
        [SerializeField]
        private GameObject m_QuestionObject;
        #endregion 问题打开面板
       
        /// <summary>
        /// Maps each security config id to its question text. Start fills it once; OnClickQuestion
        /// reads it, and the set flow checks the chosen id against it before sending.
        /// </summary>
        private Dictionary<int, string> m_dicQuestion=new Dictionary<int, string>();
        /// <summary>
        /// Holds the id picked from the drop-down. It stays 0 until the player picks a question.
        /// </summary>
        private int m_SelectQuestion_Id;
        /// <summary>
        /// Holds the id passed to RefreshChangePassword or RefreshClearPassword. The set flow
        /// rejects any positive value.
        /// </summary>
        private int m_Question;
        private User UserModel = BattleMgr.GetInstance().V_UserModel;
        #endregion property   

        #region override function
        /*
         * 检查是否可打开界面
         */
        public override bool F_CheckCanOpen()
        {
            ShowSecondLevelWindowEffect();
            return true;
        }
        /**
        * 
        * @return 返回窗口类型
        */
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinPassword;
        }

        #endregion override function
        #region private function
        /// <summary>
        /// One drop-down is shared by all three question triggers. It is moved under the trigger
        /// that was clicked and placed 54 units below it.
        /// </summary>
        private void SetQuestionGameObject(Transform parent)
        {
            m_QuestionObject.transform.parent = parent;
            m_QuestionObject.transform.localPosition = new Vector3(0, -54, 0);
            m_QuestionObject.transform.localScale = Vector3.one;
            // Flips visibility, so a second click on a trigger closes the list.
            m_QuestionObject.SetActive(!m_QuestionObject.activeSelf);
        }

        protected override void Start()
        {
            EventDelegate.Add(m_btnClose1.onClick, new EventDelegate.Callback(OnClickCloseBtn));
            EventDelegate.Add(m_btnClose2.onClick, new EventDelegate.Callback(OnClickCloseBtn));
            EventDelegate.Add(m_btnClose3.onClick, new EventDelegate.Callback(OnClickCloseBtn));

            EventDelegate.Add(m_TriggerQuestion_set.onClick, new EventDelegate.Callback(OnClickTriggerQuestion_Set));
            EventDelegate.Add(m_TriggerQuestion_clear.onClick, new EventDelegate.Callback(OnClickTriggerQuestion_Clear));
            EventDelegate.Add(m_TriggerQuestion_change.onClick, new EventDelegate.Callback(OnClickTriggerQuestion_Change));
            base.Start();
            EventDelegate.Add(m_TriggerPassword_set.onClick, new EventDelegate.Callback(OnClickTriggerSetPassword));
            EventDelegate.Add(m_TriggerPassword_change.onClick, new EventDelegate.Callback(OnClickTriggerChangePassword));
            EventDelegate.Add(m_TriggerPassword_Unlock.onClick, new EventDelegate.Callback(OnClickTriggerUnlockPassword));
            EventDelegate.Add(m_btnSetPassword.onClick, new EventDelegate.Callback(OnClickSetPassword));
            EventDelegate.Add(m_btnClearPassword.onClick, new EventDelegate.Callback(OnClickClearPassword));
            EventDelegate.Add(m_btnUnlockPassword.onClick, new EventDelegate.Callback(OnClickUnLockPassword));
            EventDelegate.Add(m_btnChangePassword.onClick, new EventDelegate.Callback(OnClickChangePassword));

            EventDelegate.Add(m_InputAnswer_set.onChange, new EventDelegate.Callback(OnAnswerChange));
            EventDelegate.Add(m_InputAnswer_change.onChange, new EventDelegate.Callback(OnAnswerChange));
            EventDelegate.Add(m_InputAnswer_clear.onChange, new EventDelegate.Callback(OnAnswerChange));

            // The template item is hidden so that only its clones show in the list.
            m_QuestionObject.transform.FindChild("Item").gameObject.SetActive(false);
            Dictionary<int, CSecurity> dicSec = DBMgr.GetInstance().V_ItemConfigDB.getDicSecurity();
            if (dicSec != null && dicSec.Count > 0)
            {
                int i = 0;
                foreach (KeyValuePair<int, CSecurity> item in dicSec)
                {
                    m_dicQuestion.Add(item.Key, item.Value.q_question);
                    GameObject tempObj=GameObject.Instantiate(m_QuestionObject.transform.FindChild("Item").gameObject);
                    tempObj.transform.parent = m_QuestionObject.transform; ;
                    // Rows are stacked 65 units apart: the first at 0, the second at -65, the
                    // third at -130.
                    tempObj.transform.localPosition = new Vector3(0,-65 * i++,0);
                    tempObj.transform.localScale = Vector3.one;
                    // The config key becomes the clone's name, so OnClickQuestion can parse the
                    // question id back from the clicked button.
                    tempObj.name=item.Key.ToString();
                    tempObj.transform.FindChild("Label").GetComponent<UILabel>().text = item.Value.q_question;
                    tempObj.SetActive(true);
                    EventDelegate.Add(tempObj.GetComponent<UIButton>().onClick, new EventDelegate.Callback(OnClickQuestion));
                }
                UISprite bg = m_QuestionObject.transform.FindChild("BG").GetComponent<UISprite>();
                // The background is sized to fit the rows. For 3 questions, i is 3 and the height
                // is 65*3+5 = 200.
                bg.height = 65 * i + 5;
            }
        
        }
        
        //键盘输入方法
        private void OnAnswerChange()
        {
            // One handler serves all three answer inputs. UIInput.current is whichever input
            // raised onChange.
            if (UIInput.current == null)
                return;
            string str = UIInput.current.value;
            // Caps input at 12 characters. A 15-character entry keeps its first 12, and a
            // 12-character entry is left unchanged.
            str = str.Length < 13 ? str : str.Substring(0, 12);
            UIInput.current.value = str;
        }
        //问题移动触发器
        private void OnClickQuestion()
        {
            int id=0;
            // The clicked row's name is parsed back into the config key. If parsing fails, the
            // labels and the selected id stay as they were, but the list still closes.
            if (UIButton.current != null && int.TryParse(UIButton.current.name, out id))
            {
                // All three panels' question labels get the same text, so the choice shows
                // whichever panel is active.
                m_lblQuestion_clear.text =m_lblQuestion_change.text = m_lblQuestion_set.text = m_dicQuestion[id];
                m_SelectQuestion_Id = id;
            }
            
            m_QuestionObject.SetActive(false);
            // Flips the toggle back, pairing with the flip in OnClickTriggerQuestion_Set.
            m_TogSign_Set.value = !m_TogSign_Set.value;
        }
        //密保问题移动触发器
        private void OnClickTriggerQuestion_Set()
        {
            SetQuestionGameObject(m_TriggerQuestion_set.transform);
            // Only the set trigger flips this toggle. The change and clear triggers leave it
            // alone.
            m_TogSign_Set.value = !m_TogSign_Set.value;
        }
        //密保问题移动触发器
        private void OnClickTriggerQuestion_Change()
        {
            SetQuestionGameObject(m_TriggerQuestion_change.transform);
        }
        //密保问题移动触发器
        private void OnClickTriggerQuestion_Clear()
        {
            SetQuestionGameObject(m_TriggerQuestion_clear.transform);
        }
        //截取应该是 六位数或者八位数 
        private string FormatPassword(string txt)
        {
           // A 9-digit entry such as "123456789" becomes "12345678". Anything up to 8 characters
           // is returned as is.
           return txt.Length < 9 ? txt : txt.Substring(0, 8);
        }
        //设置密码弹出软键盘
        private void OnClickTriggerSetPassword()
        {

           // The alert callback receives the KeyBoard view and parents it under the trigger.
           // F_Init's callback then gets the typed number, which is turned into text and shown in
           // the label.
           UIManager.GetInstance().F_ShowAlert(EM_AlertType.KeyBordTips, null, view => {
              KeyBoard keyBoard = ((KeyBoard)view);
              keyBoard.transform.parent = m_TriggerPassword_set.transform;
              keyBoard.transform.localPosition = new Vector3(248, 85, 00);
              ((KeyBoard)view).F_Init((num) => {
              m_lblPassword_set.text = FormatPassword(num.ToString());
              }, EM_KeyBoardDir.Right);
           });


        }
        //更改密码弹出软键盘
        private void OnClickTriggerChangePassword()
        {
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.KeyBordTips, null, view =>
            {
                KeyBoard keyBoard = ((KeyBoard)view);
                keyBoard.transform.parent = m_TriggerPassword_change.transform;
                // The change and unlock keyboards use the same offset and open upward. The set
                // keyboard sits to the right.
                keyBoard.transform.localPosition = new Vector3(-150, 270, 00);
                ((KeyBoard)view).F_Init((num) =>
                {
                    m_lblNewPassword.text = FormatPassword(num.ToString());
                }, EM_KeyBoardDir.Up);
            });
        }
        //解锁密码弹出软键盘
        private void OnClickTriggerUnlockPassword()
        {
            UIManager.GetInstance().F_ShowAlert(EM_AlertType.KeyBordTips, null, view =>
        {
            KeyBoard keyBoard = ((KeyBoard)view);
            keyBoard.transform.parent = m_TriggerPassword_Unlock.transform;
            keyBoard.transform.localPosition = new Vector3(-150, 270, 00);
            ((KeyBoard)view).F_Init((num) =>
            {
                m_LblUnlockPassword.text = FormatPassword(num.ToString());
            }, EM_KeyBoardDir.Up);
        });
        }
        #region 刷新界面
        /// <summary>
        /// 设置密码方面
        /// </summary>
        public void RefreshSetPassword()
        {
            // Each Refresh method turns on exactly one of the four panels and turns off the other
            // three.
            m_SetPassword.SetActive(true);
            m_ChangePassword.SetActive(false);
            m_ClearPassword.SetActive(false);
            m_UnlockPassword.SetActive(false);
        }
        /// <summary>
        /// 刷新更改密码界面
        /// </summary>
        public void RefreshChangePassword(int id)
        {
            // Loads the question label before the panel becomes visible.
            RefreshQuestion(id);
            m_SetPassword.SetActive(false);
            m_ChangePassword.SetActive(true);
            m_ClearPassword.SetActive(false);
            m_UnlockPassword.SetActive(false);
        }
        /// <summary>
        /// 刷新清楚密码界面
        /// </summary>
        public void RefreshClearPassword(int id)
        {
            RefreshQuestion(id);
            m_SetPassword.SetActive(false);
            m_ChangePassword.SetActive(false);
            m_ClearPassword.SetActive(true);
            m_UnlockPassword.SetActive(false);
        }
        /// <summary>
        /// 刷新解锁密码
        /// </summary>
        public void RefreshUnlockPassword()
        {
            m_SetPassword.SetActive(false);
            m_ChangePassword.SetActive(false);
            m_ClearPassword.SetActive(false);
            m_UnlockPassword.SetActive(true);
        }
        /// <summary>
        /// 刷新问题
        /// </summary>
        private void RefreshQuestion(int id)
        {
            Dictionary<int, CSecurity> dicSec = DBMgr.GetInstance().V_ItemConfigDB.getDicSecurity();
            if (dicSec != null && dicSec.Count > 0 && dicSec.ContainsKey(id))
            {
                // Only the change and clear labels are filled here. The set label is filled only
                // from the drop-down.
                m_lblQuestion_clear.text=m_lblQuestion_change.text = dicSec[id].q_question;
            }
            // Stored even when the id is not in the config.
            m_Question = id;
        }
        #endregion 刷新界面
     
        #region  按钮操作
        //编辑密码通过验证后发送协议
        public void OnClickSetPassword()
        {      
            // The answer is trimmed first, so an all-space answer becomes empty and gets the
            // empty-answer tip.
            string txt = FormatText(m_InputAnswer_set.value);
            string password=m_lblPassword_set.text;
            // Any positive id from RefreshQuestion stops the set request here with tip 223001.
            if (m_Question > 0)
            {
                //验证问题
                CSystemmessage show = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(223001);
                if (show != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, show.q_system_message);
                }
                return;
            }
            if (string.IsNullOrEmpty(txt))
            {
                //验证答案 answer 不能全部为空
                CSystemmessage show = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(223002);
                if (show != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, show.q_system_message);
                }
                return;
            }
            // The password must be 6 to 8 characters long. For example, a 5-digit entry gets tip
            // 223003.
            if (password.Length < 6|| password.Length > 8)
            {
                //验证二级安全密码 密码为空或者长度不对
                    CSystemmessage show = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(223003);
                    if (show != null)
                    {
                        UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, show.q_system_message);
                    }
                    return;              
               
          

            }
            // Runs after the empty check, so an empty answer gets tip 223002, not 223018.
            if(!CheckAnswer(txt))
            {
                CSystemmessage show = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(223018);
                if (show != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, show.q_system_message);
                }
                return;
            }
            // Nothing is sent until a question has been picked from the drop-down.
            if (!m_dicQuestion.ContainsKey(m_SelectQuestion_Id))
            {
                return;
            }
            // Sends the password, the chosen question id and the trimmed answer. The window closes
            // only after the request is sent.
            BagMgr.GetInstance().V_BagpackNetLogic.F_ReqSetLockMessage(password, m_SelectQuestion_Id, txt);
            OnClickCloseBtn();
        }
        public void OnClickChangePassword()
        {

          // The change flow checks the new password's length first, then the answer. Its request
          // carries no question id.
          string currentPassword= m_lblNewPassword.text;
          string txt = FormatText(m_InputAnswer_change.value);
          if (currentPassword.Length < 6 || currentPassword.Length > 8)
          {
              //验证二级安全密码 密码为空或者长度不对
              CSystemmessage show = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(223003);
              if (show != null)
              {
                  UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, show.q_system_message);
              }
              return;
          }
          // FormatText never returns null, so a zero-length check is enough to catch a blank
          // answer.
          if (txt.Length == 0)
            {
                CSystemmessage show = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(223002);
                if (show != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, show.q_system_message);
                }
                return;
            }
            if (!CheckAnswer(txt))
            {
                CSystemmessage show = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(223018);
                if (show != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, show.q_system_message);
                }
                return;
            }
            BagMgr.GetInstance().V_BagpackNetLogic.F_ReqUpdateLockMessage(currentPassword, txt);
            OnClickCloseBtn();
        }
        public void OnClickClearPassword()
        {
          
            string txt = FormatText(m_InputAnswer_clear.value);
            // The clear flow checks only the answer. An empty or all-space answer fails
            // CheckAnswer and gets tip 223018, not 223002.
            if (!CheckAnswer(txt))
            {
                CSystemmessage show = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(223018);
                if (show != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, show.q_system_message);
                }
                return;
            }
            BagMgr.GetInstance().V_BagpackNetLogic.F_ReqClearLockMessage(txt);
            OnClickCloseBtn();
        }
        public void OnClickUnLockPassword()
        {
         
            string currentPassword = m_LblUnlockPassword.text;
            // The unlock flow checks only the password length and sends the password alone.
            if (currentPassword.Length < 6 || currentPassword.Length > 8)
            {
                //验证二级安全密码 密码为空或者长度不对
                CSystemmessage show = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(223003);
                if (show != null)
                {
                    UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, show.q_system_message);
                }
                return;
            }
            BagMgr.GetInstance().V_BagpackNetLogic.F_ReqUnLockMessage(currentPassword);
            OnClickCloseBtn();
        }
        #endregion

        #endregion private function

        #region commo function
        //去掉头尾两端的空格,并验证是否只输入了空格
        private string FormatText(string txt)
        {
            // Null and empty input both give an empty string, so callers can read Length without a
            // null check.
            if (string.IsNullOrEmpty(txt))
            {
                return string.Empty;
            }

            char[] charnamearr = txt.ToCharArray();
            if (charnamearr == null || charnamearr.Length == 0)
            {
                return txt;
            }

            int head = 0;
            int tail = 0;
            // Counts only leading ' ' characters. Tabs and other whitespace are kept.
            for (int ii = 0; ii < charnamearr.Length; ii++)
            {
                if (charnamearr[ii].CompareTo(' ') == 0)
                {
                    head++;
                }
                else
                {
                    break;
                }
            }

            if (head > 0)
            {
                txt = txt.Remove(0, head);
            }

            // If the text was all spaces, it is now empty and the old array is kept. For "   ",
            // head is 3, txt becomes "", and tail counts 3. The guard below then skips the
            // removal, so the result is "".
            if (!string.IsNullOrEmpty(txt))
            {
                charnamearr = txt.ToCharArray();
            }

            for (int jj = charnamearr.Length - 1; jj >= 0; jj--)
            {
                if (charnamearr[jj].CompareTo(' ') == 0)
                {
                    tail++;
                }
                else
                {
                    break;
                }
            }

            // For " ab  ", head is 1 and gives "ab  ". Tail is then 2, which gives "ab".
            if (tail > 0 && tail <= txt.Length)
            {
                txt = txt.Remove(txt.Length - tail, tail);
            }

            return txt;
        }
        //检验超尾部是否符合要求
        private bool CheckAnswer(string txt)
        {
            // An empty answer always fails. This check is what rejects a blank answer in the clear
            // flow.
            if (string.IsNullOrEmpty(txt))
            {
                return false;
            }

            char[] arr = txt.ToCharArray();
            if (arr == null || arr.Length == 0)
            {
                return false;
            }

            // Every character must be a digit, a letter, an underscore, or a code from 19968 to
            // 40891. "ab_1" passes, but "a b" fails on the space.
            for (int j = 0; j < arr.Length; j++)
            {
                bool isEffective = false;
                if (char.IsNumber(arr[j]) || char.IsLetter(arr[j]) || arr[j].CompareTo('_') == 0
                    || (arr[j] >= 19968 && arr[j] <= 40891))
                {
                    isEffective = true;
                }

                if (!isEffective)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

    }
}
