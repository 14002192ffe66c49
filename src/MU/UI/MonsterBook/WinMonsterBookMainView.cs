/*
 * Main monster book window, which reports its window type and can always be opened.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;

namespace MU.UI.MonsterBook
{
    public class WinMonsterBookMainView : BaseWindow
    {
        public override EM_WinType F_GetWinType()
        {
            return EM_WinType.WinMonsterBook;
        }

        public override bool F_CheckCanOpen()
        {
            return true;
        }
    }
}
