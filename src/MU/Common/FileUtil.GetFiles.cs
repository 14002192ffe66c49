using System.Collections.Generic;
using System.IO;

namespace MU.Common
{
    /// <summary>
    /// FileUtil's folder listing, apart from the rest because it takes the IFilter of
    /// VersionManager.cs.
    /// </summary>
    public static partial class FileUtil
    {
        /// <summary>
        /// Every file under a folder and its subfolders that the filter selects (IFilter.Filter
        /// true; a ClassFilter without suffixes selects all, one with suffixes selects the files
        /// without them). A missing folder gives an empty list.
        /// </summary>
        public static List<FileInfo> GetFiles(string pPath, IFilter pFilter)
        {
            List<FileInfo> result = new List<FileInfo>();
            if (string.IsNullOrEmpty(pPath) || !Directory.Exists(pPath))
            {
                return result;
            }
            foreach (FileInfo info in new DirectoryInfo(pPath).GetFiles("*", SearchOption.AllDirectories))
            {
                if (pFilter == null || pFilter.Filter(info.Name))
                {
                    result.Add(info);
                }
            }
            return result;
        }
    }
}
