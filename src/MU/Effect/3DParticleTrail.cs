/*
 * Leaves fading afterimages behind a moving model. TrailEffect finds the model to copy in F_Init,
 * preferring the avatar of an EntityFightView on its parent. On each Update it adds up time, and
 * once v_ShotInterval has passed it has a new TrailObj clone the model in its current pose. Each
 * TrailObj owns its clone and instanced materials, fades their color from start to end over
 * v_ShotStay seconds in F_Update, and is torn down by F_Destroy. TrailEffect keeps the snapshots
 * oldest first, drops the front one once it has faded, and hides any snapshot still too close to
 * the live model.
 */
using System.Collections.Generic;
using UnityEngine;
using MU.Scence;
using MU.Scence.Battle;
using MU.Scence.Battle.EntityView;
using MU.Manager;

namespace MU.Effect
{
    /// <summary>
    /// One frozen copy of a model with its own materials, faded by F_Update and released by
    /// F_Destroy; F_Create must run first to give the other methods anything to act on.
    /// </summary>
    public class TrailObj
    {
         /// <summary>
         /// Clone made in F_Create; set back to null by F_Destroy.
         /// </summary>
         private GameObject  m_MeshObj;
         /// <summary>
         /// World position of the clone when it was created or last reset; TrailEffect compares it
         /// with the live model to decide whether to show this snapshot.
         /// </summary>
         private Vector3 m_vPos = Vector3.zero;
         /// <summary>
         /// Full fade duration, kept so F_Reset can restart the countdown and F_Update can turn the
         /// remaining time into a 0..1 fraction.
         /// </summary>
         private float v_LifeTime;
         /// <summary>
         /// Remaining fade time, counting down from v_LifeTime to zero or below.
         /// </summary>
         private float m_CurTime;
         /// <summary>
         /// Transforms gathered from the clone in depth-first order by InitMesh; F_Reset copies
         /// poses onto them index by index.
         /// </summary>
         private List<Transform> m_vBoneList = new List<Transform>();
         /// <summary>
         /// Material instances taken from the clone's renderers; they belong to this object and are
         /// destroyed in F_Destroy.
         /// </summary>
         private List<Material> m_MatList = new List<Material>();
         private Color m_ColorStart = Color.white;
         private Color m_ColorEnd = Color.white;

         /////////////////////////////////////////////////
         /// get set 方法
         /// //////////////////////////////////////////////
         public Vector3 V_MeshPos
         {
             get { return m_vPos; }
         }
         public bool V_Disappear
         {
             // Becomes true once the countdown reaches zero; a clone with no materials never
             // counts down, so for a positive lifetime it stays false.
             get { return m_CurTime <= 0; }
         }
           
         /// <summary>
         /// Clones Obj, copies its world transform onto the clone and gathers bones and materials,
         /// then switches every material to a color-alpha shader tinted with the start color.
         /// </summary>
         public void F_Create(GameObject Obj, float fLifeTime, Color vColorStart, Color vColorEnd)
         {
             v_LifeTime = fLifeTime;
             m_CurTime = v_LifeTime;
             m_ColorStart = vColorStart;
             m_ColorEnd = vColorEnd;
             
             // Instantiate without a parent puts the clone at the scene root, so it stays where it
             // was taken while the source keeps moving.
             m_MeshObj = GameObject.Instantiate(Obj);
             // Instantiate adds a clone suffix to the name; setting it back keeps the copy named
             // like its source.
             m_MeshObj.name = Obj.name;
             m_MeshObj.transform.position = Obj.transform.position;
             m_MeshObj.transform.rotation = Obj.transform.rotation;
             m_MeshObj.transform.localScale = Obj.transform.localScale;
             m_vPos = m_MeshObj.transform.position;
             // Both lists are cleared so a second F_Create on the same object does not keep
             // entries from an earlier clone.
             m_MatList.Clear();
             m_vBoneList.Clear();
             InitMesh(m_MeshObj);
             if (m_MatList.Count > 0)
             {
                 for (int i = 0; i < m_MatList.Count; i++)
                 {
                     // The list holds instances from Renderer.material, so the shader and color
                     // change only the clone, not the source model's shared material.
                     m_MatList[i].shader = Shader.Find("Custom/Other/DiffuseColorAlpha");
                     m_MatList[i].color = m_ColorStart;

                 }
             }
         }

        //初始先骨骼信息
        private void InitMesh(GameObject Obj)
        {
            if (Obj != null)
            {
                // Removing the clone's Animator keeps animation from overwriting the pose copied
                // from the source.
                Animator _animator = m_MeshObj.GetComponent<Animator>();
                if (_animator != null)
                {
                    GameObject.Destroy(_animator);
                }
                Material _material = null;
                // A skinned renderer is checked first; a plain MeshRenderer is only looked for
                // when this object has none.
                SkinnedMeshRenderer skinnedMeshRenderer = Obj.GetComponent<SkinnedMeshRenderer>();
                if (skinnedMeshRenderer != null)
                {
                    // Reading .material gives this renderer its own material instance, which lets
                    // each snapshot fade on its own.
                    _material = skinnedMeshRenderer.material;
                    if(skinnedMeshRenderer.rootBone != null)
                    {
                        m_vBoneList.Add(skinnedMeshRenderer.rootBone);
                        if(skinnedMeshRenderer.bones != null &&  skinnedMeshRenderer.bones.Length > 0)
                        {
                            for (int i = 0; i < skinnedMeshRenderer.bones.Length; i++)
                            {
                                m_vBoneList.Add(skinnedMeshRenderer.rootBone);
                            }
                        }
                    }
                }
                else
                {
                    MeshRenderer meshRenderer = Obj.GetComponent<MeshRenderer>();
                    if(meshRenderer != null)
                    {
                        _material = meshRenderer.material;
                        m_vBoneList.Add(meshRenderer.gameObject.transform);
                    }
                }

                if (_material != null)
                {
                    m_MatList.Add(_material);
                }
                // Recursing into every child makes the order of m_vBoneList and m_MatList follow a
                // depth-first walk of the hierarchy.
                foreach (Transform child in Obj.transform)
                {
                    InitMesh(child.gameObject);
                }
            }

        }

        /// <summary>
        /// Reuses an existing snapshot: moves the clone to Obj's current world transform and
        /// restarts the countdown and start color. It copies local poses from vTranList only when
        /// its count equals m_vBoneList's exactly; otherwise the bones are left as they are.
        /// </summary>
        public void F_Reset(GameObject Obj, List<Transform> vTranList)
        {
            m_CurTime = v_LifeTime;
            if(m_MeshObj != null)
            {
                m_MeshObj.transform.position = Obj.transform.position;
                m_MeshObj.transform.rotation = Obj.transform.rotation;
                m_MeshObj.transform.localScale = Obj.transform.localScale;
                m_vPos = m_MeshObj.transform.position;
                if (m_vBoneList.Count == vTranList.Count)
                {
                    for (int i = 0; i < m_vBoneList.Count; i++)
                    {
                        m_vBoneList[i].localPosition = vTranList[i].localPosition;
                        m_vBoneList[i].localRotation = vTranList[i].localRotation;
                        m_vBoneList[i].localScale = vTranList[i].localScale;
                    }
                }
            }
            if (m_MatList.Count > 0)
            {
                for (int i = 0; i < m_MatList.Count; i++)
                {
                    m_MatList[i].color = m_ColorStart;
                }
            }
        }

        public void  F_SetVisible(bool bVisible)
        {
            if(m_MeshObj != null)
            {
                m_MeshObj.SetActive(bVisible);
            }
        }

         /// <summary>
         /// Advances the fade by one frame: with a 1 s lifetime and 0.25 s left, the lerp factor is
         /// 1 - 0.25 / 1 = 0.75, three quarters of the way to the end color.
         /// </summary>
         public void F_Update()
         {
             if (m_CurTime > 0 && m_MatList.Count > 0)
             {
                 m_CurTime -= Time.deltaTime;
                 // When time runs out the end color is set exactly, and the outer test then stops
                 // any further change.
                 if (m_CurTime <= 0)
                 {
                     for (int i = 0; i < m_MatList.Count; i++)
                     {
                         m_MatList[i].color = m_ColorEnd;
                     }
                 }
                 else
                 {
                     for (int i = 0; i < m_MatList.Count; i++)
                     {
                         m_MatList[i].color = Color.Lerp(m_ColorStart, m_ColorEnd, 1 - m_CurTime / v_LifeTime);
                     }
                 }
             }
         }
         /// <summary>
         /// Destroys the material instances and the clone, which nothing else frees; a second call
         /// finds an empty list and a null clone and does nothing.
         /// </summary>
         public void F_Destroy()
         {
             for (int i = 0; i < m_MatList.Count; i++)
             {
                 if (m_MatList[i] != null)
                 {
                     GameObject.Destroy(m_MatList[i]);
                 }
             }
             m_MatList.Clear();
             if (m_MeshObj != null)
             {
                 GameObject.Destroy(m_MeshObj);
                 m_MeshObj = null;
             }
         }
    }

    /// <summary>
    /// Component that owns the list of snapshots and decides when to take, drop, show and hide
    /// them.
    /// </summary>
    public class TrailEffect : MonoBehaviour
    {
        /// <summary>
        /// Seconds between snapshots.
        /// </summary>
        public float v_ShotInterval = 0.2f;
        /// <summary>
        /// Seconds each snapshot takes to fade from v_ColorStart to v_ColorEnd.
        /// </summary>
        public float v_ShotStay = 1f;
        /// <summary>
        /// Snapshots closer than this to the live model are hidden, so a copy sitting on top of the
        /// model is not drawn.
        /// </summary>
        public float v_MinDis = 0.1f;
        public Color v_ColorStart = new Color(1, 1, 1, 0.9f);
        public Color v_ColorEnd = new Color(1, 1, 1, 0.1f);

        /// <summary>
        /// Model to copy; F_Init replaces it with the parent entity's avatar when one is found.
        /// </summary>
        public GameObject v_TrailObj;
        
        /// <summary>
        /// Live snapshots, oldest first, because new ones are always appended.
        /// </summary>
        private List<TrailObj> m_TrailObjList = new List<TrailObj>();
        private float m_CurTime = 0;
        private bool m_bTrail = false;
        /// <summary>
        /// Transforms of v_TrailObj gathered by InitBone in the same depth-first order
        /// TrailObj.InitMesh uses, so the two lists line up by index.
        /// </summary>
        private List<Transform> m_vBoneList = new List<Transform>();
        private MU.Scence.Battle.EntityView.EntityFightView m_EntityView;

        // Use this for initialization


        void Start()
        {
            // F_Init must come first: it resolves v_TrailObj, and F_Restart then turns spawning
            // on.
            F_Init();
            F_Restart();
        }
        public void F_Init()
        {
            m_bTrail = false;
            if(this.gameObject.transform.parent != null)
            { 
                // Only the direct parent is searched for the entity view.
                m_EntityView =  this.gameObject.transform.parent.gameObject.GetComponent<MU.Scence.Battle.EntityView.EntityFightView>();
                if(m_EntityView != null)
                {
                    v_TrailObj = m_EntityView.F_GetEntityAvatar();
                }
            }
            // Without a model there is nothing to copy, so the effect removes its own GameObject
            // instead of running empty.
            if(v_TrailObj == null)
            {
                Debuger.LogError("残影特效没有拿到实体表现");
                GameObject.Destroy(this.gameObject);
                return;
            }
            m_CurTime = v_ShotInterval;
            m_vBoneList.Clear();
            if (v_TrailObj != null)
            {
                InitBone(v_TrailObj);
            }
        }

        public void F_Restart()
        { 
            m_bTrail = true;
            // Setting the timer to a full interval makes the next Update take a snapshot at once
            // instead of waiting.
            m_CurTime = v_ShotInterval;
        }

        /// <summary>
        /// Stops spawning and destroys every snapshot at once instead of letting them fade;
        /// F_Restart then resumes with an empty list.
        /// </summary>
        public void F_Stop()
        {
            m_bTrail = false;
            for (int i = 0; i < m_TrailObjList.Count; i++)
            {
                m_TrailObjList[i].F_Destroy();
            }
            m_TrailObjList.Clear();
        }

        /// <summary>
        /// Affects current snapshots only; while trailing is on, the distance test in Update sets
        /// each one's visibility again on the next frame.
        /// </summary>
        public void F_SetVisible(bool bVisible)
        {
            for (int i = 0; i < m_TrailObjList.Count; i++)
            {
                m_TrailObjList[i].F_SetVisible(bVisible);
            }
        }


        void Update()
        {
            if (m_bTrail)
            {
                if(v_TrailObj!= null)
                {
                    m_CurTime += Time.deltaTime;
                    // With interval 0.2 and stay 1, a snapshot is taken about every 0.2 s and each
                    // fades over 1 s; since at most one faded snapshot is removed per new one,
                    // about five or six are alive at a time.
                    if (m_CurTime >= v_ShotInterval)
                    {
                        if (m_TrailObjList.Count == 0)
                        {
                            TrailObj trailObj = new TrailObj();
                            trailObj.F_Create(v_TrailObj, v_ShotStay, v_ColorStart, v_ColorEnd);
                            m_TrailObjList.Add(trailObj);
                        }
                        else
                        {
                            TrailObj frontTrailObj = m_TrailObjList[0];
                            // Only the oldest snapshot is checked, and at most one is removed for
                            // each new snapshot.
                            if (frontTrailObj.V_Disappear == true)
                            {
                                frontTrailObj.F_Destroy();
                                m_TrailObjList.Remove(frontTrailObj);
                                
                            }
                            TrailObj trailObj = new TrailObj();
                            trailObj.F_Create(v_TrailObj, v_ShotStay, v_ColorStart, v_ColorEnd);
                            m_TrailObjList.Add(trailObj);
                        }
                        // Resetting to zero instead of subtracting the interval drops any
                        // overshoot, so a long frame pushes the next snapshot back a little.
                        m_CurTime = 0;
                    }
                    for (int i = 0; i < m_TrailObjList.Count; i++)
                    {
                        m_TrailObjList[i].F_Update();

                        // Comparing squared distances avoids a square root: with v_MinDis 0.1 the
                        // threshold is 0.01.
                        if ((this.v_TrailObj.transform.position - m_TrailObjList[i].V_MeshPos).sqrMagnitude < v_MinDis * v_MinDis)
                        {
                            m_TrailObjList[i].F_SetVisible(false);
                        }
                        else
                        {
                            m_TrailObjList[i].F_SetVisible(true);
                        }
                    }
                }
            }
        }
        //初始先骨骼信息
        private void InitBone(GameObject Obj)
        {
            if (Obj != null)
            {
                SkinnedMeshRenderer skinnedMeshRenderer = Obj.GetComponent<SkinnedMeshRenderer>();
                if (skinnedMeshRenderer != null)
                {
                    if (skinnedMeshRenderer.rootBone != null)
                    {
                        m_vBoneList.Add(skinnedMeshRenderer.rootBone);
                        if (skinnedMeshRenderer.bones != null && skinnedMeshRenderer.bones.Length > 0)
                        {
                            for (int i = 0; i < skinnedMeshRenderer.bones.Length; i++)
                            {
                                m_vBoneList.Add(skinnedMeshRenderer.rootBone);
                            }
                        }
                    }
                }
                else
                {
                    MeshRenderer meshRenderer = Obj.GetComponent<MeshRenderer>();
                    if (meshRenderer != null)
                    {
                        m_vBoneList.Add(meshRenderer.gameObject.transform);
                    }
                }

                foreach (Transform child in Obj.transform)
                {
                    InitBone(child.gameObject);
                }
            }

        }

        /// <summary>
        /// Snapshots sit at the scene root, not under this object, so they are destroyed here
        /// explicitly or they would outlive the effect.
        /// </summary>
        void OnDestroy()
        {
            for (int i = 0; i < m_TrailObjList.Count; i++)
            {
                if (m_TrailObjList[i] != null)
                {
                    m_TrailObjList[i].F_Destroy();
                }
            }
            m_TrailObjList.Clear();
        }

        /// <summary>
        /// Clears the snapshots, then removes this effect's GameObject; OnDestroy runs again when
        /// that happens and finds the list already empty.
        /// </summary>
        void OnMoveEnd()
        {
            OnDestroy();
            GameObject.Destroy(this.gameObject);
        }

    }
}
