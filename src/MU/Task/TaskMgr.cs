/*
 * Keeps one lazily built TaskMgr that holds a TaskNetLogic and a TaskModel, and initializes the
 * net logic on creation.
 */
using UnityEngine;

using MU.Scence.Battle.Model;
using MU.Scence.Battle.Logic;

namespace MU.Task
{
    public class TaskMgr
    {
        static private TaskMgr _instance = null;
        public static TaskMgr GetInstance()
        {
            if (_instance == null)
            {
                _instance = new TaskMgr();
            }
            return _instance;
        }

        public TaskNetLogic v_net = new TaskNetLogic();
        public TaskModel v_model = new TaskModel();



        private TaskMgr()
        {
            // Field initializers create v_net before this body runs, so F_Init runs once, on the
            // first GetInstance call.
            v_net.F_Init();
        }



    }
}
