/*
 * Empty MonoBehaviour component declaring no fields, methods or Unity callbacks.
 */
using UnityEngine;
public class T4MPartSC : MonoBehaviour {
	
}
