/*
 * A chat-share window that reports its type as WinChatShare, plays the second-level window effect
 * when asked whether it may open, and then always allows opening.
 */
using Core.Panel;
using MU.Data.Config;
using MU.Define;
using MU.Manager;
using UnityEngine;
namespace MU.UI.RoleInfo
{
  public class WinChatShare : BaseWindow
  {
    public override EM_WinType F_GetWinType()
    {
      return EM_WinType.WinChatShare;
    }
    protected override void Start()
    {
      base.Start();
    }
    protected override void OnDestroy()
    {
      base.OnDestroy();
    }
    public override bool F_CheckCanOpen()
    {
      ShowSecondLevelWindowEffect();
      return true;
    }
    public override void F_OnCloseToDo()
    {
      base.F_OnCloseToDo();
    }
  }
}
