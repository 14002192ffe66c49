/*
 * Holds a serialized label for a GM debug-info sub-window and has no behaviour.
 */
using UnityEngine;

public class GMDebugInfoSubWin : BaseMonoBehaviour
{
    [SerializeField]
    private UILabel m_InfoLabel;
}
