/*
 * Static helpers: F_GetPath turns a hierarchy position into a slash-joined name path. GetFileList
 * collects files with a given extension under a folder of the project's Assets directory, which
 * OrderLoad and OrderCompare use to build their prefab lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace MU.EffectMake
{
    public class EffectCommon
    {
        public static float UvSacle = 1f / 25;

        /// <summary>
        /// 获取物体在层级中的完整路径
        /// </summary>
        /// <param name="Obj"></param>
        /// <returns></returns>
        public static string F_GetPath(GameObject Obj)
        {
            // Names are gathered from the object up to the root and then joined in reverse, so a
            // Hand under Arm under Root yields "Root/Arm/Hand".
            List<string> name = new List<string>();
            name.Add(Obj.name);
            Transform trans = Obj.transform.parent;
            while (trans != null)
            {
                name.Add(trans.gameObject.name);
                trans = trans.parent;
            }

            string sRes = string.Empty;
            for (int i = name.Count - 1; i >= 0; i--)
            {
                sRes += name[i];
                if (i > 0)
                {
                    sRes += "/";
                }
            }

            return sRes;
        }

        /// <summary>
        /// 获取所有资源,传进来的文件夹名如：“Resources/xxx/xx”
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public static List<string> GetFileList(string strPath, string strEx, bool bRelPath)
        {
            List<string> res = new List<string>();

            // The wildcard also matches names such as a.prefab.meta, which the EndsWith check
            // below drops. A missing folder makes Directory.GetFiles throw.
            string[] AssetsPath = Directory.GetFiles(Application.dataPath + "/" + strPath + "", "*" + strEx + "*", SearchOption.AllDirectories);

            for (int i = 0; i < AssetsPath.Length; i++)
            {
                if (AssetsPath[i].EndsWith(strEx))
                {
                    string strDirectoryName = AssetsPath[i].Replace(@"\", "/");
                    if (bRelPath)
                    {
                        // Turns "<dataPath>/Resources/skill/a.prefab" into
                        // "Assets/Resources/skill/a.prefab"; the backslash swap above lets the
                        // prefix match on Windows paths.
                        strDirectoryName = strDirectoryName.Replace(Application.dataPath, "Assets");
                        res.Add(strDirectoryName);
                    }
                    else
                    {
                        res.Add(strDirectoryName);
                    }
                }
            }

            return res;
        }
    }
}
