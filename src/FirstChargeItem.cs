/*
 * Item icon whose extra serialized sprite object can be shown or hidden.
 */
using MU.UI.Base;
using UnityEngine;

public class FirstChargeItem : ItemIconBase
{
    [SerializeField]
    private GameObject m_speSprite;
    
    public void F_SetSpeShow(bool pIsShow)
    {
        m_speSprite.SetActive(pIsShow);
    }
}
