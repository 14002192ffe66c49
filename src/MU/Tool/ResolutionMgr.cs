/*
 * Sets the design resolution from an image quality level and, off mobile, enlarges the UI root's
 * minimum height so screens are not cropped. setDesignContentScale maps the quality to a height,
 * optionally saves it, then calls _setDesignContentScale, which hands the height to HotGameStart
 * and rescales UIRoot. The instance is set in Awake, so GetInstance returns null before then.
 */
using MU.Define;
using MU.Scence.Battle;
using UnityEngine;

namespace MU.Tool
{
    /**
    * 屏幕分辨率控制
    */
    public class ResolutionMgr : MonoBehaviour
    {
        static ResolutionMgr instance;

        private int UIRootMiniHeight;
        public UIRoot root;

        public static ResolutionMgr GetInstance()
        {
            return instance;
        }

        public void setDesignContentScale(EM_ImageQuality vQuality, bool vIsSave=true)
        {
            int height;
            switch (vQuality)
            {
                // High and Mid both map to 720 and Low to 500. An unknown level logs an error and
                // falls back to the default design height.
                case EM_ImageQuality.High: height = 720;break;
                case EM_ImageQuality.Mid: height = 720; break;
                case EM_ImageQuality.Low: height = 500; break;
                default:Debuger.LogError("unhandle type:" + vQuality);height = HotGameStart.DESIGNAME_RESOLUTION_HEIGHT; break;
            }

            if (vIsSave)
            {
                SystemSettingMgr.GetInstance().F_SetBuiltinIntSettingVal(EM_SettingConstant.ScreenResolution, height);
             }
            // A scale of 0 on mobile skips the root resize; other platforms use 2.3.
            _setDesignContentScale( height,Application.isMobilePlatform? 0 : 2.3f);
        }
        /**
         * 设置设计分辨率，
         * vResolutionHeight 设计分辨率高度
         */
        public void _setDesignContentScale(int vResolutionHeight,float vScale = 0)
        {
            HotGameStart hot = HotGameStart.GetInstance();
            hot.setDesignContentScale(vResolutionHeight);
            if (null == root)
            {
                GameObject rootObj = GameObject.Find("GameEnter/AllUIViewRoot");
                if (null == rootObj)
                {
                    Debuger.LogError("root = nul");
                    return;
                }

                root = rootObj.GetComponent<UIRoot>();
                // The base height is captured once, when root is found, so later calls scale from
                // the original value rather than an enlarged one.
                UIRootMiniHeight = root.minimumHeight;
            }
            // For example, base 640, scale 2.3, origin 720 and current 720 give 2.3 * 640 * 1 =
            // 1472, truncated to int.
            if(vScale > Mathf.Epsilon)
                root.minimumHeight = (int)(vScale * UIRootMiniHeight *((float)hot.GetContentHeightScaleOrigin() / hot.GetContentHeightScale()));//以防裁剪界面，增大根节点
        }

        void Awake()
        {
            instance = this;
        }

        void Update()
        {
                       
        }
    }
}
