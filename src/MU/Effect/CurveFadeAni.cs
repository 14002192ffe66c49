/*
 * Declares CurveFadeAni, a MonoBehaviour in MU.Effect with no fields or methods of its own.
 */
using UnityEngine;

namespace MU.Effect
{
    public class CurveFadeAni : MonoBehaviour
    {

    }
}
