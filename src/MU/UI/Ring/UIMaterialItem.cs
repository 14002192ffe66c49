/*
 * Inspector-assigned references for one material slot: button, count, icon, mask, quality.
 */
using UnityEngine;
using System;

namespace MU.UI.Ring
{
    [Serializable]
    public class UIMaterialItem
    {
        public UIButton btn;

        public UILabel num;

        public UISprite icon;

        public GameObject mask;

        public UISprite quality;
    }
}
