/*
 * Drives a plot camera that orbits a look target. Opening and closing register or unregister this
 * object with the scene camera manager and move the MainCamera tag. Two other methods switch the
 * culling masks of the plot camera and the 3D UI camera. Every LateUpdate rebuilds the pose from
 * four tunable values: pitch, yaw, distance and vertical look offset. F_PlayToFirst starts a
 * two-second blend of those values toward fixed end values, and LateUpdate advances it;
 * F_OpenCamera clears the blend flag so it can run again.
 */
namespace MU.Scence.Plot
{
    using MU.Scence.Battle;
    using System;
    using UnityEngine;

    public class PlotCamera : BaseMonoBehaviour
    {
        private GameObject m_LookTarget;
        [SerializeField]
        private Camera m_PlotCamera;
        [SerializeField]
        private Camera m_3DUICamera;
        /// <summary>
        /// Pitch in degrees about world X, yaw about world Y, and distance backed off along -Z
        /// before rotating; V_OffZ is added to the Y of the look point.
        /// </summary>
        public float V_RotateX = 38f;
        public float V_RotateY = 45f;
        public float V_Dis = 16f;
        public float V_OffZ;
        /// <summary>
        /// Stays true after the blend ends, so LateUpdate keeps writing the end values until
        /// F_OpenCamera resets it.
        /// </summary>
        private bool m_isPlayFirst;
        private float m_deltaX;
        private float m_deltaDis;
        private float m_deltaOff;
        private float m_deltaY;
        private float m_time;

        public PlotCamera()
        {
        }

        public void F_SetLookTarget(GameObject Target)
        {
            this.m_LookTarget = Target;
        }

        public void F_OpenCamera(bool bSetPos)
        {
            // Nothing happens when there is no scene camera manager, and the camera object keeps
            // its current active state.
            if (null != BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr)
            {
                BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.F_SetPlotCamera(base.gameObject, bSetPos);
                base.gameObject.SetActive(true);
                // The MainCamera tag makes Camera.main resolve to this camera while it is open.
                base.gameObject.tag = "MainCamera";
                this.m_isPlayFirst = false;
            }
        }

        public void F_CloseCamera()
        {
            if (null != BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr)
            {
                BattleMgr.GetInstance().V_AllViewMgr.V_SceneCameraMgr.F_SetPlotCamera(null, false);
                base.gameObject.SetActive(false);
                base.gameObject.tag = "Untagged";
            }
        }

        public void F_PlayToFirst()
        {
            // The guard stops a repeated call from restarting the blend or recomputing rates from
            // values already partly blended.
            if (!this.m_isPlayFirst)
            {
                this.m_isPlayFirst = true;
                // Each rate is half the gap, so it covers the whole gap in two seconds; for
                // example, 38 to 35 gives -1.5 per second.
                this.m_deltaX = (35f - this.V_RotateX) / 2f;
                this.m_deltaY = (60f - this.V_RotateY) / 2f;
                this.m_deltaDis = (25f - this.V_Dis) / 2f;
                this.m_deltaOff = (0.6f - this.V_OffZ) / 2f;
                this.m_time = 0f;
            }
        }

        public void F_OpenEffectLayer(bool bOpen)
        {
            if (bOpen)
            {
                // The two masks differ only by TransparentFX, so this toggles whether effects on
                // that layer render.
                int effectMask = LayerMask.GetMask(new string[] { "Ground", "Environment", "Build", "Plot", "TransparentFX" });
                if ((this.m_PlotCamera != null) && (this.m_PlotCamera.cullingMask != effectMask))
                {
                    this.m_PlotCamera.cullingMask = effectMask;
                }
            }
            else
            {
                int noEffectMask = LayerMask.GetMask(new string[] { "Ground", "Environment", "Build", "Plot" });
                if ((this.m_PlotCamera != null) && (this.m_PlotCamera.cullingMask != noEffectMask))
                {
                    this.m_PlotCamera.cullingMask = noEffectMask;
                }
            }
        }

        public void F_Open3DUILayer(bool bOpen)
        {
            if (bOpen)
            {
                // PlotUI is always rendered, and bOpen only adds the 3DUI layer.
                int with3DUIMask = LayerMask.GetMask(new string[] { "PlotUI", "3DUI" });
                if ((this.m_3DUICamera != null) && (this.m_3DUICamera.cullingMask != with3DUIMask))
                {
                    this.m_3DUICamera.cullingMask = with3DUIMask;
                }
            }
            else
            {
                int plotUIMask = LayerMask.GetMask(new string[] { "PlotUI" });
                if ((this.m_3DUICamera != null) && (this.m_3DUICamera.cullingMask != plotUIMask))
                {
                    this.m_3DUICamera.cullingMask = plotUIMask;
                }
            }
        }

        private void LateUpdate()
        {
            if (this.m_isPlayFirst)
            {
                this.m_time += Time.deltaTime;
                // The frames counted here add up to just under two seconds, so the values stop
                // slightly short; the else branch snaps them to the exact end values.
                if (this.m_time < 2f)
                {
                    this.V_RotateX += Time.deltaTime * this.m_deltaX;
                    this.V_RotateY += Time.deltaTime * this.m_deltaY;
                    this.V_Dis += Time.deltaTime * this.m_deltaDis;
                    this.V_OffZ += Time.deltaTime * this.m_deltaOff;
                }
                else
                {
                    this.V_RotateX = 35f;
                    this.V_RotateY = 60f;
                    this.V_Dis = 25f;
                    this.V_OffZ = 0.6f;
                }
            }
            if (this.m_LookTarget != null)
            {
                // The camera starts at the target, backs off V_Dis along -Z and aims 0.8 plus
                // V_OffZ above the target. It then orbits the target by pitch and then yaw, and
                // RotateAround moves the position and the orientation together.
                base.transform.position = this.m_LookTarget.transform.position;
                base.transform.position -= Vector3.forward * this.V_Dis;
                Vector3 vector = this.m_LookTarget.transform.position;
                vector.y += 0.8f;
                base.transform.LookAt(vector + new Vector3(0f, this.V_OffZ));
                base.transform.RotateAround(this.m_LookTarget.transform.position, new Vector3(1f, 0f, 0f), this.V_RotateX);
                base.transform.RotateAround(this.m_LookTarget.transform.position, new Vector3(0f, 1f, 0f), this.V_RotateY);
            }
        }
    }
}
