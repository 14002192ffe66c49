/*
 * Tab panel that, on Start, shows the GuideOffline58 guide only if the GuideOffline57 guide has
 * already been shown.
 */
using UnityEngine;

using Core.Panel;

using MU.Define;
using MU.UI;
using MU.Data.Config;

using MU.Scence.Battle;

public class PanelHookUI : BaseTabPanel
{
    public PanelHookUI() { }

    private void Start()
    {
		if (GuideMgr.GetInstance().F_IsGuideShowed(EM_GuideType.GuideOffline57))
		{
			GuideMgr.GetInstance().F_ShowGuide(EM_GuideType.GuideOffline58);
		}
    }
}
