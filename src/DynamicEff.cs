/*
 * Two identical MonoBehaviour classes each keep the most recently awakened instance in their own
 * static field. Other code can fetch that instance with GetInstance and later call F_DestroyEff to
 * remove its game object. The field is cleared both in F_DestroyEff and in OnDestroy, so
 * GetInstance returns null once the object is gone.
 */
using Core.Timer;
using MU.Define;
using MU.Scence.Battle;
using MU.Scence.Battle.Model;
using MU.Tool;
using UnityEngine;

/// <summary>
/// d动态Eff脚本
/// </summary>
public class TitansDestroyDynamicEffOne : BaseMonoBehaviour
{

	private static TitansDestroyDynamicEffOne m_instance = null;
	/// <summary>
	/// 获得动态eff脚本
	/// </summary>
	/// <returns></returns>
	public static TitansDestroyDynamicEffOne GetInstance()
	{
		return m_instance;
	}
	/// <summary>
	/// 初始化
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		m_instance = this;
	}

	private void OnDestroy()
	{
		m_instance = null;
	}

	/// <summary>
	/// 销毁特效
	/// </summary>
	public void F_DestroyEff()
	{
		if (gameObject == null)
		{
			return;
		}
		
		// Clears the reference before Destroy, since Unity removes the object at the end of the
		// frame rather than at once.
		m_instance = null;
		
		Destroy(gameObject);
	}
}
/// <summary>
/// d动态Eff脚本
/// </summary>
public class TitansDestroyDynamicEffTwo : BaseMonoBehaviour
{

	private static TitansDestroyDynamicEffTwo m_instance = null;
	/// <summary>
	/// 获得动态eff脚本
	/// </summary>
	/// <returns></returns>
	public static TitansDestroyDynamicEffTwo GetInstance()
	{
		return m_instance;
	}
	/// <summary>
	/// 初始化
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		m_instance = this;
	}

	private void OnDestroy()
	{
		m_instance = null;
	}

	/// <summary>
	/// 销毁特效
	/// </summary>
	public void F_DestroyEff()
	{
		if (gameObject == null)
		{
			return;
		}
		
		m_instance = null;
		
		Destroy(gameObject);
	}
}
