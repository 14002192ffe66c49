/*
 * Records which remind ids have fired. F_RemindOver returns true only for ids passed to F_Remind
 * since the last F_Release, and false for every other id.
 */
using System.Collections.Generic;

namespace MU.Scence.Battle.Model {
    public class TaskRemind {
        private Dictionary<int, bool> m_RemindList = new Dictionary<int, bool>();

        public TaskRemind() {

        }

        public void F_Remind(int iRemindId) {
            m_RemindList[iRemindId] = true;
        }
        
        public bool F_RemindOver(int iRemindId) {
            if (m_RemindList.ContainsKey(iRemindId)) {
                return m_RemindList[iRemindId];
            }

            return false;
        }

        public void F_Release() {
            m_RemindList.Clear();
        }
    }
}
