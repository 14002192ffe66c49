/*
 * Shows an item's icon and name with a check mark whose visibility is the Selected state.
 * OnSelectChange flips that mark, and Refresh fills the display from the item config for the given
 * id.
 */
using Core.MVC;
using MU.Data.Config;
using MU.Manager;
using UnityEngine;

namespace MU.UI.RoleInfo
{
	public class FashionResolveUnit : View
	{
        [SerializeField]
        private FashionItem _showItem;
		[SerializeField]
        private UILabel _labelName;
		[SerializeField]
        private GameObject _checkObject;

        public bool Selected
        {
            get { return _checkObject.activeSelf; }
            set { _checkObject.SetActive(value); }
        }

        public void OnSelectChange()
        {
            _checkObject.SetActive(!_checkObject.activeSelf);
        }

        public void Refresh(int modelId)
        {
            var item = DBMgr.GetInstance().V_ItemConfigDB.GetItemConfig(modelId, 0);
            _labelName.text = item.q_name;
            _showItem.F_InitItem(item);
        }
	}
}
