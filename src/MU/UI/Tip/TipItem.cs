/*
 * Item icon for tooltips that, after the base refresh, marks whether an owned equip (positive id)
 * is currently equipped. Artifacts ask NewArtifactMgr, totems ask TotemMgr, and other equips are
 * looked up in the player's equipped items by id.
 */
using MU.UI.Base;
using MU.Scence.Battle;
using MU.Property;
using MU.Define;

namespace MU.UI.Tip
{
    public class TipItem : ItemIconBase
    {
        public override void F_Refresh( CItemBase pItem )
        {
            base.F_Refresh( pItem );
            if ( pItem is CEquipItem )
            {
                CEquipItem vItem = (CEquipItem)pItem;
                // Non-equips and equips without a positive id keep the equipped marker as the base
                // refresh left it.
                if ( vItem.V_ID > 0 )
                {
                    if (vItem.V_ItemType == EM_ItemType.Artifact)
                    {
                        F_RefreshEquip(NewArtifactMgr.GetInstance().V_Model.HasEquip(vItem.V_ID));
                    }
                    else if ( vItem.V_ItemType == EM_ItemType.Totem )
                    {
                        int vTotemMasterHeroId = 0;
                        int vTotemType = 0;
                        // The hero id and totem type outputs are filled by the call but not used
                        // here; only the returned flag matters.
                        F_RefreshEquip( TotemMgr.GetInstance().V_Model.F_GetEquipedInfo( vItem.V_ID, ref vTotemMasterHeroId, ref vTotemType ) );
                    }
                    else
                    {
                        CEquipItem vEquipItem = BattleMgr.GetInstance().V_UserModel.F_GetEquipItemByID(vItem.V_ID);
                        if (vEquipItem != null)
                        {
                            F_RefreshEquip(true);
                        }
                        else
                        {
                            F_RefreshEquip(false);
                        }
                    }
                }
            }
        }
    }

} 
