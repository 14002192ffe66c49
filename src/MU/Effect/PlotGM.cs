using UnityEngine;
using MU.Scence.Plot;

namespace MU.Effect
{
    /// <summary>
    /// Debug key: pressing A clears plot config and replays v_PlotId.
    /// </summary>
    public class PlotGM : MonoBehaviour
    {
        [SerializeField]
        private int v_PlotId;
        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                // Config is cleared first so the replay does not reuse state from the previous
                // run.
                PlotManager.GetInstance().V_PlotConfig.F_Clear();
                PlotManager.GetInstance().F_PlayPlot(v_PlotId);
            }
        }
    }
}
