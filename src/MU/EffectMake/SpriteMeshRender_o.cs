/*
 * Keeps shared pools of vertex positions, UV coordinates and colors, plus a list of mesh records
 * that refer to pool entries by index. F_AddMeshData first looks for a stored record whose
 * referenced values match the input, in the same order and within 0.001 per component, and returns
 * its index. Failing that, it appends a new record, reusing pool entries that lie within the
 * tolerance and appending the rest. Pools are only ever appended to and never reordered here, so
 * record indices stay valid. All four arrays are rebuilt as new arrays at the end of each call,
 * and the getters hand out those live arrays.
 */
using UnityEngine;
using System.Collections.Generic;
namespace MU.EffectMake
{
    /// <summary>
    /// Serializable so Unity stores the pools on the component.
    /// </summary>
    [System.Serializable]
    public class VertexPoint_o
    {
        public float x;
        public float y;
        public float z;
    }
    [System.Serializable]
    public class UvPoint_o
    {
        public float u;
        public float v;
    }
    [System.Serializable]
    public class ColorPoint_o
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }
    /// <summary>
    /// Entry j of each array is the pool index of the j-th input vertex, UV or color.
    /// </summary>
    [System.Serializable]
    public class SpriteMeshData_o
    {
        public int[] v_vVertex;						
        public int[] v_vUv;							
        public int[] v_vColor;						
    }
    public class SpriteMeshRender_o : MonoBehaviour
    {
        [SerializeField]
        private VertexPoint_o[] v_VertexPoint;      
        [SerializeField]
        private UvPoint_o[] v_UvPoint;				
        [SerializeField]
        private ColorPoint_o[] v_ColorPoint;		
        [SerializeField]
        private SpriteMeshData_o[] v_MeshDataList;	
        /// <summary>
        /// The index is the one returned by F_AddMeshData; an index outside the array throws.
        /// </summary>
        public SpriteMeshData_o F_GetMeshData(int iIndex)
        {
            return v_MeshDataList[iIndex];
        }
        public VertexPoint_o[] F_GetVertexPointList()
        {
            return v_VertexPoint;
        }
        public UvPoint_o[] F_GetUvPointList()
        {
            return v_UvPoint;
        }
        public ColorPoint_o[] F_GetColorPointList()
        {
            return v_ColorPoint;
        }
        /// <summary>
        /// Returns the index of the matching or newly added record in v_MeshDataList.
        /// </summary>
        public int F_AddMeshData(Vector3[] vVertexList, Vector2[] vUvList, Vector4[] vColorList)
        {
            //顶点列表
            List<VertexPoint_o> vVertexPointList = new List<VertexPoint_o>();
            // Work is done on lists holding the same element objects; the fields are replaced only
            // at the end, so a call that throws part way leaves them unchanged.
            if (v_VertexPoint != null)
            {
                for (int i = 0; i < v_VertexPoint.Length; i++)
                {
                    vVertexPointList.Add(v_VertexPoint[i]);
                }
            }
            //UV列表
            List<UvPoint_o> vUvPointList = new List<UvPoint_o>();
            if (v_UvPoint != null)
            {
                for (int i = 0; i < v_UvPoint.Length; i++)
                {
                    vUvPointList.Add(v_UvPoint[i]);
                }
            }
            //颜色列表
            List<ColorPoint_o> vColorPointList = new List<ColorPoint_o>();
            if (v_ColorPoint != null)
            {
                for (int i = 0; i < v_ColorPoint.Length; i++)
                {
                    vColorPointList.Add(v_ColorPoint[i]);
                }
            }
            List<SpriteMeshData_o> vMeshDataList = new List<SpriteMeshData_o>();
            if (v_MeshDataList != null)
            {
                for (int i = 0; i < v_MeshDataList.Length; i++)
                {
                    vMeshDataList.Add(v_MeshDataList[i]);
                }
            }
            //判断是否前面已经创建了数据，如果有则直接返回
            int iTemp = -1;
            VertexPoint_o tVertexPoint = null;
            UvPoint_o tUvPoint = null;
            ColorPoint_o tColorPoint = null;
            // Stops at the first match: once iTemp is set, the else branch breaks. Only records
            // with the same vertex, UV and color counts are compared.
            for (int i = 0; i < vMeshDataList.Count; i++)
            {
                if (iTemp == -1)
                {
                    if (vMeshDataList[i].v_vVertex.Length == vVertexList.Length && vMeshDataList[i].v_vUv.Length == vUvList.Length && vMeshDataList[i].v_vColor.Length == vColorList.Length)
                    {
                        bool bTrue = true;
                        //顶点比较
                        for (int j = 0; j < vMeshDataList[i].v_vVertex.Length; j++)
                        {
                            // Compared position by position, so the same points in a different
                            // order do not match.
                            tVertexPoint = vVertexPointList[vMeshDataList[i].v_vVertex[j]];
                            if (Mathf.Abs(tVertexPoint.x - vVertexList[j].x) > 0.001f || Mathf.Abs(tVertexPoint.y - vVertexList[j].y) > 0.001f || Mathf.Abs(tVertexPoint.z - vVertexList[j].z) > 0.001f)
                            {
                                bTrue = false;
                                break;
                            }
                        }
                        //Uv比较
                        if (bTrue)
                        {
                            for (int j = 0; j < vMeshDataList[i].v_vUv.Length; j++)
                            {
                                tUvPoint = vUvPointList[vMeshDataList[i].v_vUv[j]];
                                if (Mathf.Abs(tUvPoint.u - vUvList[j].x) > 0.001f || Mathf.Abs(tUvPoint.v - vUvList[j].y) > 0.001f)
                                {
                                    bTrue = false;
                                    break;
                                }
                            }
                        }
                        //Color比较
                        if (bTrue)
                        {
                            for (int j = 0; j < vMeshDataList[i].v_vColor.Length; j++)
                            {
                                tColorPoint = vColorPointList[vMeshDataList[i].v_vColor[j]];
                                if (Mathf.Abs(tColorPoint.r - vColorList[j].x) > 0.001f || Mathf.Abs(tColorPoint.g - vColorList[j].y) > 0.001f || Mathf.Abs(tColorPoint.b - vColorList[j].z) > 0.001f || Mathf.Abs(tColorPoint.a - vColorList[j].w) > 0.001f)
                                {
                                    bTrue = false;
                                    break;
                                }
                            }
                        }
                        // A record is reused only when all three comparisons pass; adding a quad
                        // identical to record 0 returns 0 and appends nothing.
                        if (bTrue)
                        {
                            iTemp = i;
                        }
                    }
                }
                else
                {
                    break;
                }
            }
            //增加新数据
            if (iTemp == -1)
            {
                // A quad that differs from a stored one only in a color gets a new record that
                // reuses the stored vertex and UV pool entries, plus any color not yet in the
                // pool. Repeated values within this one input also collapse to a single pool entry
                // because the list grows as it is filled.
                SpriteMeshData_o tMeshData = new SpriteMeshData_o();
                //顶点
                tMeshData.v_vVertex = new int[vVertexList.Length];
                for(int i = 0; i < vVertexList.Length; i++)
                {
                    tMeshData.v_vVertex[i] = GetVertexPointIndex(vVertexPointList, vVertexList[i]);
                }
                //Uv
                tMeshData.v_vUv = new int[vUvList.Length];
                for (int i = 0; i < vUvList.Length; i++)
                {
                    tMeshData.v_vUv[i] = GetUvPointIndex(vUvPointList, vUvList[i]);
                }
                //颜色
                tMeshData.v_vColor = new int[vColorList.Length];
                for (int i = 0; i < vColorList.Length; i++)
                {
                    tMeshData.v_vColor[i] = GetColorPointIndex(vColorPointList, vColorList[i]);
                }
                vMeshDataList.Add(tMeshData);
                iTemp = vMeshDataList.Count - 1;
            }
            //更新列表
            v_VertexPoint = vVertexPointList.ToArray();
            v_UvPoint = vUvPointList.ToArray();
            v_ColorPoint = vColorPointList.ToArray();
            v_MeshDataList = vMeshDataList.ToArray();      
            return iTemp;
        }
        //-----------------非接口函数-----------------
        private int GetVertexPointIndex(List<VertexPoint_o> vList, Vector3 vVertex)
        {
            // Linear search for the first entry within 0.001 on x, y and z. Example: stored x 0.5
            // and input 0.5008 match, the existing index is returned and the stored 0.5 is kept.
            // Otherwise the point is appended and its new index returned.
            int iTemp = -1;
            for (int i = 0; i < vList.Count; i++)
            {
                if (Mathf.Abs(vList[i].x - vVertex.x) <= 0.001f && Mathf.Abs(vList[i].y - vVertex.y) <= 0.001f && Mathf.Abs(vList[i].z - vVertex.z) <= 0.001f)
                {
                    iTemp = i;
                    break;
                }
            }
            if (iTemp == -1)
            {
                VertexPoint_o tPoint = new VertexPoint_o();
                tPoint.x = vVertex.x;
                tPoint.y = vVertex.y;
                tPoint.z = vVertex.z;
                vList.Add(tPoint);
                iTemp = vList.Count - 1;
            }
            return iTemp;
        }
        /// <summary>
        /// Same search and append as for vertices, on u and v.
        /// </summary>
        private int GetUvPointIndex(List<UvPoint_o> vList, Vector2 vUv)
        {
            int iTemp = -1;
            for (int i = 0; i < vList.Count; i++)
            {
                if (Mathf.Abs(vList[i].u - vUv.x) <= 0.001f && Mathf.Abs(vList[i].v - vUv.y) <= 0.001f)
                {
                    iTemp = i;
                    break;
                }
            }
            if (iTemp == -1)
            {
                UvPoint_o tPoint = new UvPoint_o();
                tPoint.u = vUv.x;
                tPoint.v = vUv.y;
                vList.Add(tPoint);
                iTemp = vList.Count - 1;
            }
            return iTemp;
        }
        /// <summary>
        /// Same search and append, comparing all four of r, g, b and a.
        /// </summary>
        private int GetColorPointIndex(List<ColorPoint_o> vList, Vector4 vColor)
        {
            int iTemp = -1;
            for (int i = 0; i < vList.Count; i++)
            {
                if (Mathf.Abs(vList[i].r - vColor.x) <= 0.001f && Mathf.Abs(vList[i].g - vColor.y) <= 0.001f && Mathf.Abs(vList[i].b - vColor.z) <= 0.001f && Mathf.Abs(vList[i].a - vColor.w) <= 0.001f)
                {
                    iTemp = i;
                    break;
                }
            }
            if (iTemp == -1)
            {
                ColorPoint_o tPoint = new ColorPoint_o();
                tPoint.r = vColor.x;
                tPoint.g = vColor.y;
                tPoint.b = vColor.z;
                tPoint.a = vColor.w;
                vList.Add(tPoint);
                iTemp = vList.Count - 1;
            }
            return iTemp;
        }
    }
}
