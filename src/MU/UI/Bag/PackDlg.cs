/*
 * Keeps the most recently awakened bag dialog in a static field and, when no scroll view was
 * assigned, finds one among its children.
 */
using static Core.MVC.Notifier;
using MU.Define;
using MU.UI.Base;
using UnityEngine;

namespace MU.UI.Bag
{
    public class PackDlg : BaseMonoBehaviour
    {
        public static PackDlg instance;
        public UIScrollView mScrollView;

        protected override void Awake()
        {
            base.Awake();
            instance = this;
            if (mScrollView == null)
            {
                mScrollView = gameObject.GetComponentInChildren<UIScrollView> ();
            }
        }

    }
}
