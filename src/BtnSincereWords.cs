/*
 * Drives one answer option in the WinSincereWords window: it keeps its answer byte and a parent
 * reference set by Init, forwards taps to the parent and to the battle network logic, and later
 * shows the revealed result. The owner normally calls Init and then context to fill the text and
 * reset the visuals. SelectAnswer lets the owner pick this option in code, reusing the click
 * handler without sending a request. FreshAnswer and RefreshRatio show the result once it arrives,
 * and the Lock methods control whether the Canvass and Pass buttons can be used.
 */
using MU.Scence.Battle;
using UnityEngine;
using Core.Panel;
using Core.Sound;
using MU.Manager;
using MU.Define;
using MU.UI;
using MU.Scence.Battle.Model;
using MU.Data.Config;
using Core;
using Core.Asset;
using MU.Scence;
using MU.Data;
using MU;


public class BtnSincereWords : BaseMonoBehaviour {
    /// <summary>
    /// Answer byte this button stands for; it is compared with the parent's SelAnswer and with the
    /// bytes passed to FreshAnswer.
    /// </summary>
    private byte ans;
    private MU.UI.WinSincereWords parent;
    [SerializeField]
    private UISprite m_RightSign;
    [SerializeField]
    UILabel m_LblAnswer;
    [SerializeField]
    UIButton m_BtnAnswerSelect;
    [SerializeField]
    UIToggle m_TogSelectState;
    
    [SerializeField]
    private UIButton m_BtnCanvass;
    [SerializeField]
    private UIToggle m_TogCanvass;
    [SerializeField]
    private UIButton m_BtnPass;
    [SerializeField]
    private UIToggle m_TogPass;
    [SerializeField]
    private UISprite m_SpIsSelectRight;
    [SerializeField]
    private UILabel m_lblRadio;
    UITable m_table;

    /// <summary>
    /// Set only by SelectAnswer for the duration of one onClick1 call, so a selection made in code
    /// skips the repeat-selection guard, the network request and the tip.
    /// </summary>
    bool mAuto = false;

    void Start()
    {
        EventDelegate.Add(m_BtnAnswerSelect.onClick, onClick1);
        EventDelegate.Add(m_BtnCanvass.onClick, OnClick2);
        EventDelegate.Add(m_BtnPass.onClick, OnClick3);
        this.Reset();
        // m_table is only assigned here, so RefreshRatio relies on Start having run first.
        m_table = transform.FindChild("table").GetComponent<UITable>();
    }
    void onClick1()
    {
        // Tapping the option that is already selected does nothing except, when parent.first is
        // set, show system message 161023.
        if (!mAuto && parent.SelAnswer == ans)
        {
            if (parent.first)
            {//已经回答过了不能切换到正确答案
                var config = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(161023);
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { config.q_system_message }, false, true);
            }
            return;
        }
        else
        {
            parent.OnSelect(ans);
            if (!mAuto)
            {
                // Only a real tap sends operation 0 with this answer, followed by message 161005.
                BattleMgr.GetInstance().V_SincereWordsNetLogic.F_ReqTruthAdventureOperationMessage(0, ans);
                var config = DBMgr.GetInstance().V_SystemmessageConfigDB.GetSystemMessageConfig(161005);
                UIManager.GetInstance().F_ShowTips(EM_TipsType.SystemTips, new object[] { config.q_system_message }, false, true);
            }
        }
        // The UIToggledObjects lists are applied by hand here so the selected look appears right
        // away. Reset applies the opposite state.
        m_TogSelectState.value = true;
        mAuto = false;
        var tos = m_TogSelectState.GetComponent<UIToggledObjects>();

        if (tos != null)
        {
            foreach (var v in tos.deactivate)
                v.SetActive(false);
            foreach (var v in tos.activate)
                v.SetActive(true);
        }
    }
    void OnClick2()
    {
        // Sends operation 1 for this answer and then notifies the parent. Unlike OnClick3, it does
        // not lock its own button.
        BattleMgr.GetInstance().V_SincereWordsNetLogic.F_ReqTruthAdventureOperationMessage(1, ans);
        parent.ClickBtn();
    }
    void OnClick3()
    {
        // Sends operation 2 and then locks Pass, so it can be used once until it is unlocked
        // again.
        BattleMgr.GetInstance().V_SincereWordsNetLogic.F_ReqTruthAdventureOperationMessage(2, ans);
        LockPass();
    }
    public void LockAllBtns(bool _lock)
    {
        LockPass(_lock);
        LockCanvass(_lock);
    }
    public void SelectAnswer()
    {
        mAuto = true;
        // Runs every delegate on the select button, not only onClick1, with mAuto raised.
        EventDelegate.Execute(m_BtnAnswerSelect.onClick);
    }
    /// <summary>
    /// Returns the option to its fresh state: the answer can be tapped, both extra buttons are
    /// shown but locked, the result marks and ratio are hidden, and the background uses the color2
    /// sprite.
    /// </summary>
    public void Reset()
    {
        m_SpIsSelectRight.gameObject.SetActive(false);
        m_BtnCanvass.gameObject.SetActive(true);
        m_BtnPass.gameObject.SetActive(true);
        LockAllBtns(true);
        m_BtnAnswerSelect.gameObject.GetComponent<Collider>().enabled = true;
        m_RightSign.gameObject.SetActive(false);
        m_TogSelectState.value = false;

        var tos = m_TogSelectState.GetComponent<UIToggledObjects>();
        if (tos != null)
        {
            foreach (var v in tos.deactivate)
                v.SetActive(true);
            foreach (var v in tos.activate)
                v.SetActive(false);
        }
        m_lblRadio.gameObject.SetActive(false);
        color2();
    }
    public void Init(MU.UI.WinSincereWords win, byte _answer)
    {
        parent = win;
        ans = _answer;
    }
    /// <summary>
    /// Result display. With _answer=2 and _chosen=3, the button whose ans is 3 locks and shows
    /// m_SpIsSelectRight, and the button whose ans is 2 shows m_RightSign. An _answer above 4 skips
    /// locking and the wrong-pick mark, but Canvass and Pass are still hidden.
    /// </summary>
    public void FreshAnswer(byte _answer, byte _chosen)
    {
        if (_answer <= 4)
        {
            Lock();
            m_SpIsSelectRight.gameObject.SetActive(ans == _chosen && _answer != _chosen);
        }
        m_RightSign.gameObject.SetActive(_answer == ans);
        m_BtnCanvass.gameObject.SetActive(false);
        m_BtnPass.gameObject.SetActive(false);

    }
    public void RefreshRatio(byte _r)
    {
        m_lblRadio.gameObject.SetActive(true);
        // Shows the byte as a whole percentage, so 37 becomes "37%", and then relayouts the table
        // because the label's size changes.
        m_lblRadio.text = string.Format("{0}%", _r);
        m_table.Reposition();
    }
    public void color1()
    {
        transform.FindChild("BG").GetComponent<UISprite>().spriteName = "zhenxinhua_0027";
    }
    public void color2()
    {
        transform.FindChild("BG").GetComponent<UISprite>().spriteName = "zhenxinhua_0026";
    }
    /// <summary>
    /// Calls Reset before the text is set, so reused buttons do not carry state over from an
    /// earlier round.
    /// </summary>
    public void context(string sContext)
    {

        Reset();
        m_LblAnswer.text = sContext;
        gameObject.SetActive(true);
    }
    public void Lock()
    {
        m_BtnAnswerSelect.gameObject.GetComponent<Collider>().enabled = false;
    }
    public void UnLock()
    {
        m_BtnAnswerSelect.gameObject.GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// With _lock true the collider is off, the toggle is on, the deactivate objects are hidden and
    /// the activate objects are shown. With false each of these is reversed.
    /// </summary>
    public void LockPass(bool _lock = true)
    {
        m_BtnPass.gameObject.GetComponent<Collider>().enabled = !_lock;
        m_TogPass.value = _lock;
        var tos = m_TogPass.GetComponent<UIToggledObjects>();

        if (tos != null)
        {
            foreach (var v in tos.deactivate)
                v.SetActive(!_lock);
            foreach (var v in tos.activate)
                v.SetActive(_lock);
        }
    }
    public void LockCanvass(bool _lock = true)
    {
        m_BtnCanvass.gameObject.GetComponent<Collider>().enabled = !_lock;
        m_TogCanvass.value = _lock;
        var tos = m_TogCanvass.GetComponent<UIToggledObjects>();

        if (tos != null)
        {
            foreach (var v in tos.deactivate)
                v.SetActive(!_lock);
            foreach (var v in tos.activate)
                v.SetActive(_lock);
        }
    }
}
