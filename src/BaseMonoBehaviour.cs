/*
 * Base Unity component whose empty virtual Awake subclasses can override.
 */
using UnityEngine;

public class BaseMonoBehaviour : MonoBehaviour
{
    protected virtual void Awake()
    { }
}
