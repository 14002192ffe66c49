/*
 * Shows and hides one serialized description box by toggling its active state; nothing else is
 * touched.
 */
using Core.Panel;
using UnityEngine;

namespace MU.UI
{
    public class DescTipBtn : BaseMonoBehaviour
    {
        [SerializeField]
        private GameObject DescBoxInfo;

        public void F_ShowDescInfo()
        {
            this.DescBoxInfo.SetActive(true);
        }
        public void F_HideDescInfo()
        {
            this.DescBoxInfo.SetActive(false);
        }
    }
}
