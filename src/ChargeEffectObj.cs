/*
 * Holds an inspector-assigned list of effect GameObjects for other code to read.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChargeEffectObj : MonoBehaviour
{
    [SerializeField]
    public List<GameObject> V_EffList;

}
