/*
 * Shows a timed tip effect picked by index: F_InitTipsInfo parses the index, places the tip and
 * calls ShowAni, which adds the effect prefab as a child, schedules the tip's destruction through
 * TimerHeap and plays an NPC voice for indices 0 to 2.
 */
using System.Collections.Generic;
using MU.Define;
using MU.UI;
using UnityEngine;

namespace Core.Panel
{
    public class DialogTip : BaseTips
    {
        [SerializeField]
        private List<GameObject> m_effectList;

        public override void F_InitTipsInfo(params object[] pPar)
        {
            if (pPar.Length == 0)
            {
                Debuger.LogError("参数长度为0");
                return;
            }
            // Parsing through ToString accepts a boxed int or a numeric string; other text makes
            // int.Parse throw.
            int index = int.Parse(pPar[0].ToString());
            if (index >= m_effectList.Count)
            {
                return;
            }
            gameObject.transform.localPosition = new Vector3(394,113);
            ShowAni(index);
        }

        protected override void OnCloseToDo()
        {
          
        }

        public override EM_NewTipsShowType F_GetShowTipsType()
        {
            return EM_NewTipsShowType.ShowNew;
        }

        public override EM_TipsType F_GetTipsType()
        {
            return EM_TipsType.DialogTip;
        }

        private  void ShowAni(int pIndex)
        {

            NGUITools.AddChild(gameObject, m_effectList[pIndex]);
            Core.Timer.TimerHeap.AddTimer(5000, 0,()=>
            {
                // Unity's bool check is false once this object is destroyed, so a tip that was
                // already closed is skipped.
                if (this)
                {
                    Destroy(gameObject);
                }
            });
            switch (pIndex)
            {
                case 0:
                    Sound.SoundManager.GetInstance().F_PlayNpcVoice(53062);
                    break;
                 case 1:
                    Sound.SoundManager.GetInstance().F_PlayNpcVoice(53063);
                    break;
                 case 2:
                    Sound.SoundManager.GetInstance().F_PlayNpcVoice(53064);
                    break;
            }
        }
    }
}
