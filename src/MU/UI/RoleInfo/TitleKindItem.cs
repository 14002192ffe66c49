/*
 * A selectable entry in a list of title kinds: it stores a kind number, shows that kind's
 * localized name on two labels, and when pressed asks its parent WinRoleTitle to refresh the title
 * list for that kind.
 */
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using MU.Property;
using Core.Panel;
using MU.Tool;
using MU.UI.Chat;
using UnityEngine;
namespace MU.UI.RoleInfo
{
  public class TitleKindItem : BaseMonoBehaviour
  {
    [SerializeField]
    private UILabel m_KindLabel1;
    [SerializeField]
    private UILabel m_KindLabel2;
    [SerializeField]
    private UIToggle m_ToggleBtn;

    private int m_Kind;
    private WinRoleTitle m_Parent;

    public void F_SetKind(int kind)
    {
      m_Kind = kind;
      // The localization key is built from the number, so kind 3 reads "title_kind_3"; both labels
      // get the same text.
      m_KindLabel1.text = Localization.Get(string.Format("title_kind_{0}", kind));
      m_KindLabel2.text = Localization.Get(string.Format("title_kind_{0}", kind));
    }

    public void F_SetParent(WinRoleTitle parent)
    {
      m_Parent = parent;
    }

    public void F_SetSelect(bool isSel)
    {
      m_ToggleBtn.value = isSel;
    }
    public void OnBtnDown(bool isPress)
    {
      // m_Parent must be set through F_SetParent before a press arrives here.
      if (isPress)
      {
        m_Parent.F_RefrehTitleList(m_Kind);
      }
    }
  }
}
