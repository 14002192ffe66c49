/*
 * Inspector-serializable set of a type value plus the slider and label that display it.
 */
using UnityEngine;

using MU.Data.Net;
using MU.Data.Config;
using MU.Manager;
using MU.Scence.Battle;
using MU.Define;
using MU.Common;

namespace MU.UI.Achievement
{
    [System.Serializable]
    public class AchieveSliderParams
    {
        public int m_Type;
        public UISlider m_Slider;
        public UILabel m_SliderLabel;


    }
}
