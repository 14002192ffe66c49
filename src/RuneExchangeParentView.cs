/*
 * Places children in one horizontal row under m_PosTrans, with each new child spaced m_DisX
 * further along x than the one before.
 */
using UnityEngine;
using Core.Panel;

public class RuneExchangeParentView : BaseMonoBehaviour
{
    [SerializeField]
    private Transform m_PosTrans;

    [SerializeField]
    private float m_DisX =112.5f;

    public void AddChild(Transform child)
    {
        // The count is read before reparenting, so the first child lands at x = 0 and the third
        // (count 2) at 225 with the default 112.5 spacing.
        int cnt = F_GetChildCount();

        child.parent = m_PosTrans;
        child.localScale = Vector3.one;
        child.localRotation = Quaternion.identity;

        Vector3 pos = Vector3.zero;
        pos.x = cnt * m_DisX;
        child.localPosition = pos;
    }

    public int F_GetChildCount()
    {
        return m_PosTrans.childCount;
    }

}
