/*
 * Shield step-up popup: it fills in the old and new step, the old attribute value and the gain,
 * then replays an alpha tween from its start. OnFinish hides the popup.
 */
using MU.Define;
using MU.Manager;
using UnityEngine;
namespace MU.UI
{
  public class ShieldStepUpTip : BaseMonoBehaviour
  {
    [SerializeField]
    private TweenAlpha m_Tween;
    [SerializeField]
    private UILabel m_OldLvLabel;
    [SerializeField]
    private UILabel m_CurLvLabel;
    [SerializeField]
    private UILabel m_CurAttLabel;
    [SerializeField]
    private UILabel m_AddAttLabel;
    public void F_Refresh(int oldLv, int lv, int oldVal, int val)
    {
      m_OldLvLabel.text = oldLv.ToString();
      m_CurLvLabel.text = lv.ToString();
      m_CurAttLabel.text = oldVal.ToString();
      // An old value of 80 and a new value of 95 shows "+15".
      m_AddAttLabel.text = string.Format("+{0}", (val - oldVal));
      m_Tween.enabled = true;
      m_Tween.ResetToBeginning();
      m_Tween.Play(true);
    }
    public void OnFinish()
    {
      gameObject.SetActive(false);
    }
  }
}
