/*
 * A window type with no content of its own: it always allows opening and reports
 * WinDungeonSacredCityHint as its type.
 */
using System.Xml.Serialization;

using UnityEngine;
using Core.Net;
using Core.Panel;

using MU.Define;
using MU.Data.Config;
using MU.Data.Net;
using MU.Manager;
using MU.UI;
using MU.UI.Base;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;

public class WinDungeonSacredCityHint : BaseWindow
{
    public WinDungeonSacredCityHint()
    {
    }
    public override bool F_CheckCanOpen()
    {
        return true;
    }

    public override EM_WinType F_GetWinType()
    {
        return EM_WinType.WinDungeonSacredCityHint;
    }
}
