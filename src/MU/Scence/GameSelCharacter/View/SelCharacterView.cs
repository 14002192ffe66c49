/*
 * Scene component for character selection that exposes inspector-assigned models and role objects
 * through read-only properties. On Start it sends the CreatRole user state, stores itself as
 * SelCharacterMgr's V_SelView, and then shows the SelRoleView window.
 */
using UnityEngine;
using MU.UI.SelRole;
using Core.Panel;
using MU.Define;
using MU.Tool;

namespace MU.Scence.GameSelCharacter.View
{
    public class SelCharacterView : BaseMonoBehaviour
    {

        public SelCharacterView()
        {
           
        }
        protected override void Awake()
        {
            base.Awake();
        }

        [SerializeField]
        private GameObject m_CreateRole_Model;
        [SerializeField]
        private GameObject m_ChooseRole_Model;
        [SerializeField]
        private RoleRandAction m_sm_Obj;
        [SerializeField]
        private RoleRandAction m_ac_Obj;
        [SerializeField]
        private RoleRandAction m_mg_Obj;
        [SerializeField]
        private RoleRandAction m_eg_Obj;
        [SerializeField]
        private DragonRandAction m_dragon_Obj;

        public GameObject V_CreateRole_Model
        {
            get { return m_CreateRole_Model; }
        }

        public GameObject V_ChooseRole_Model
        {
            get { return m_ChooseRole_Model; }
        }

        /// <summary>
        /// Unlike the mg, eg and dragon getters, this one and V_ac_Obj have no null check, so
        /// reading them while the field is unassigned throws.
        /// </summary>
        public GameObject V_sm_Obj
        {
            get { return m_sm_Obj.gameObject; }
        }

        public GameObject V_ac_Obj
        {
            get { return m_ac_Obj.gameObject; }
        }

        public GameObject V_mg_Obj
        {
            // Returns null instead of throwing when the field is unassigned.
            get { return m_mg_Obj == null ? null : m_mg_Obj.gameObject; }
        }
        public GameObject V_eg_Obj
        {
            get { return m_eg_Obj == null ? null : m_eg_Obj.gameObject; }
        }
        public GameObject V_dragon_Obj
        {
            get { return m_dragon_Obj == null ? null : m_dragon_Obj.gameObject; }
        }
        void Start()
        {
			SendUseState.Send(EM_UserStateType.CreatRole);
            // Set before F_ShowWin, so the view is already reachable through the singleton when
            // the window opens.
            SelCharacterMgr.GetInstance().V_SelView = this;
			UIManager.GetInstance ().F_ShowWin (EM_WinType.SelRoleView,false,null, true, false, false);
        }
    }
}
