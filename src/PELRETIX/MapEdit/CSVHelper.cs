/*
 * Writes and reads simple comma-separated files as lists of string arrays, one array per line,
 * through one shared helper from Instance(). Fields are joined with bare commas and split on every
 * comma, so rows read back the same only when no field contains a comma.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace MU.MapEdit
{
    public class CSVHelper
    {
        static CSVHelper _sInstance;

        CSVHelper()
        {

        }
        /// <summary>
        /// Creates the helper on the first call and returns that same object afterwards; the
        /// private constructor stops other code from making more.
        /// </summary>
        public static CSVHelper Instance()
        {
            if (_sInstance == null)
            {
                _sInstance = new CSVHelper();
            }
            return _sInstance;
        }

        public void WriteCSV(string filePath, List<string[]> ls)
        {
            //获取文件夹路径
            FileInfo fileInfo = new FileInfo(filePath);
            if (!fileInfo.Directory.Exists)
            {
                fileInfo.Directory.Create();
            }
            // FileMode.Create empties any existing file, so each call replaces the whole content.
            FileStream fs = new FileStream(filePath, System.IO.FileMode.Create,System.IO.FileAccess.Write);    //可以指定盘符，也可以指定特定目录

            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
            //开始写入
            for (int i = 0; i < ls.Count; i++) {
                sw.WriteLine(string.Join(",",ls[i]));
            }
            //清空缓冲区
            sw.Flush();
            //关闭流
            sw.Close();
        }

        public List<string[]> ReadCSV(string filePath)
        {
            List<string[]> ls = new List<string[]>();
            StreamReader sr = new StreamReader(filePath);
            //开始读取
            string line = string.Empty;
            while ((line = sr.ReadLine()) != null) {
                // Blank lines are skipped, so they add no empty rows.
                if (!string.IsNullOrEmpty(line) && line.Length > 0) {
                    ls.Add(line.Split(','));
                }
            }
            //关闭流
            sr.Close();

            return ls;
        }


    }
}
