/*
 * Finish tip that spawns a copy of the finish effect under a parent that OnEnable hides, then
 * shows that parent. After three seconds it closes the tip and destroys its own object.
 */
using UnityEngine;
using Core.Panel;
using MU.Define;

public class TaskFinishTips : BaseTips 
{

    [SerializeField]
    GameObject m_EffParent;

	[SerializeField]
	private GameObject m_finishTask;

    public override void F_InitTipsInfo(object[] pPar)
	{
		GameObject goCollect = GameObject.Instantiate(m_finishTask);
		goCollect.SetActive(true);
		goCollect.name = "TaskFinishEffect";
		goCollect.transform.parent = m_EffParent.transform;
		goCollect.transform.localPosition = Vector3.zero;
		goCollect.transform.localEulerAngles = Vector3.zero;
		goCollect.transform.localScale = Vector3.one;

        m_EffParent.SetActive(true);

		// The delayed call is looked up by method name, so renaming OnCloseWin would silently stop
		// the close.
		Invoke("OnCloseWin", 3f);
	}

    public void OnEnable()
    {
        m_EffParent.SetActive(false);
    }

    protected override void OnCloseToDo()
    {

    }

    public override EM_NewTipsShowType F_GetShowTipsType()
    {
        return EM_NewTipsShowType.Replace;
    }

    public override EM_TipsType F_GetTipsType()
    {
        return EM_TipsType.TaskFinishTips;
    }

    private void OnCloseWin()
	{
        UIManager.GetInstance().F_CloseTips(EM_TipsType.TaskFinishTips);
        // Uses Unity's overloaded null check, which is false once this object has been destroyed,
        // so a destroyed object is not destroyed again.
        if (this != null)
        {
            GameObject.Destroy(this.gameObject);
        }
	}
}
