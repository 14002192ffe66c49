/*
 * On Start, activates this GameObject and plays each Animator with the state name at the same
 * index.
 */
using UnityEngine;
using MU.Common;
/// <summary>
/// HuLingEffect
/// </summary>
public class HuLingEffect  : BaseMonoBehaviour
{
	[SerializeField]
	UnityEngine.Animator[] m_AniList;
	[SerializeField]
	string[] m_AniNameList;

	void Start () 
	{
		this.gameObject.SetActive(true);
		for (int i=0; i<m_AniList.Length; i++) 
		{
			m_AniList[i].Play(m_AniNameList[i]);
		}
	}
};
