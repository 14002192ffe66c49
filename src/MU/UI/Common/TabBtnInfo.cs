/*
 * Serializable settings for one tab: the function it opens, its toggle button, the panel prefab or
 * path with its runtime instance, and the lock and title visuals.
 */
using UnityEngine;
namespace MU.UI.Common
{
    [System.Serializable]
    public class TabBtnInfo
    {
        [EnumFilter]
        public MU.Define.EM_FunctionType OpenFunId;
        public MyUIToggle TabBtn;

        public GameObject TabPanelPrefab;
        [HideInInspector]
        public GameObject TabPanelObj;
        public string TabPanelPath = string.Empty;

        public GameObject PanelChangeIcon;

        public GameObject TabLock;
        public UISprite disabel_Bg;
        public UILabel txt_Title;
    }
}
