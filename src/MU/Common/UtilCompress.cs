/*
 * Compresses and decompresses data in two ways: byte arrays in memory, and files on disk. In
 * memory it handles GZip through SharpZipLib and zlib through Ionic.Zlib, plus a SharpZipLib
 * inflater that reads the same zlib format. On disk, one routine packs a directory tree into a zip
 * file and another unpacks a zip file into a directory. The byte-array helpers each build their
 * own MemoryStream and share no state. Both zip routines set the static ZipStrings code page to
 * 65001 (UTF-8) before handling entries, so entry names are written and read with the same
 * encoding.
 */
using System;
using UnityEngine;
using System.IO;
using MU.Tool;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Checksum;

namespace MU.Common
{
    public class UtilCompress
    {
        /// <summary>
        /// Buffer size for extracting zip entries; each Read call moves at most this many bytes
        /// into the output file.
        /// </summary>
        private const int BYTEBUFF = 5120;

        public UtilCompress()
        {
        }

        public static byte[] CompressInGzip(byte[] bytesToCompress)
        {
            byte[] buffer = null;
            MemoryStream baseOutputStream = new MemoryStream();
            GZipOutputStream stream2 = new GZipOutputStream(baseOutputStream);
            stream2.Write(bytesToCompress, 0, bytesToCompress.Length);
            // Closing the GZip stream writes the last deflate block and the GZip trailer, so it
            // must come before ToArray or the returned bytes would be cut short.
            stream2.Close();
            buffer = baseOutputStream.ToArray();
            baseOutputStream.Close();
            return buffer;
        }

        /// <summary>
        /// 解压字节 移植java代码
        /// </summary>
        /// <param name="bytesToDecompress"></param>
        /// <returns></returns>
        public static byte[] ICDecompressFromZlib(byte[] bytesToDecompress)
        {
            MemoryStream ms = new MemoryStream(bytesToDecompress);
            MemoryStream msTemp = new MemoryStream();
            using (InflaterInputStream iz = new InflaterInputStream(ms))
            {
                byte[] buffer = new byte[4096];
                // InflaterInputStream expects a zlib header by default, so this accepts the output
                // of CompressInZlib; StreamUtils.Copy pumps through the 4 KB buffer until the
                // inflater reaches the end of the data.
                StreamUtils.Copy(iz, msTemp, buffer);
                return msTemp.ToArray();
            }
        }

        public static byte[] DecompressFromGzip(byte[] bytesToDecompress)
        {
            MemoryStream ms = new MemoryStream(bytesToDecompress);
            MemoryStream msTemp = new MemoryStream();
            // Reads the GZip format that CompressInGzip produces.
            using (GZipInputStream iz = new GZipInputStream(ms))
            {
                byte[] buffer = new byte[4096];
                StreamUtils.Copy(iz, msTemp, buffer);
                return msTemp.ToArray();
            }
        }

        #region C#
        public static byte[] CompressInZlib(byte[] bytesToCompress)
        {
            // Produces zlib-wrapped deflate data, which both DecompressFromZlib and
            // ICDecompressFromZlib can read back.
            return Ionic.Zlib.ZlibStream.CompressBuffer(bytesToCompress);
        }

        public static byte[] DecompressFromZlib(byte[] bytesToDecompress)
        {
            return Ionic.Zlib.ZlibStream.UncompressBuffer(bytesToDecompress);
        }
        #endregion

        #region zip工具类只做两个仍一一对应的功能

        public static void DecompressFromZlib(string zipFilePath, string decPath, ref int progress)
        {
            // When the archive is absent, the method only logs and returns, leaving progress and
            // decPath untouched.
            if (!PathHelper.GetInstance().F_CheckFileExists(zipFilePath))
            {
                Debuger.Log("源文件不存在");
                return;
            }
            ZipStrings.CodePage = 65001;
            if (!Directory.Exists(decPath))
            {
                Directory.CreateDirectory(decPath);
            }
            FileStream fs = System.IO.File.Open(zipFilePath, FileMode.Open);
            var fsLength = fs.Length;
            using (ZipInputStream zis = new ZipInputStream(fs))
            {
                int size = 0;
                byte[] data = new byte[BYTEBUFF];
                ZipEntry theEntry = null;
                while ((theEntry = zis.GetNextEntry()) != null)
                {
                    string decCheck = decPath + "/" + theEntry.Name;
                    // An entry whose full resolved path falls outside decPath, such as a name
                    // climbing out with "../", is skipped, so nothing is written beyond the target
                    // folder.
                    if (!Path.GetFullPath(decCheck).StartsWith(Path.GetFullPath(decPath + "/"), StringComparison.Ordinal))
                    {
                        continue;
                    }
                    // Directory entries only create the folder; they have no data to copy.
                    if (theEntry.IsDirectory)
                    {
                        if (!Directory.Exists(decCheck))
                        {
                            Directory.CreateDirectory(decCheck);
                        }
			            continue;
                    }
                    PathHelper.GetInstance().F_CheckFilePath(decCheck);
                    try
                    {
                        // FileMode.Create overwrites any file already at that path.
                        using (FileStream fileWriter = new FileStream(decCheck, FileMode.Create, FileAccess.ReadWrite))
                        {
                            while ((size = zis.Read(data, 0, data.Length)) > 0)
                            {
                                fileWriter.Write(data, 0, size);
                                //解压进度计算
                                float p = zis.Position / (float)fsLength;
                                // Position is measured against the archive file's length, so
                                // progress follows how far into the compressed file reading has
                                // got. For example, position 2,560,000 in a 5,120,000-byte file
                                // gives 0.5, so progress is 50.
                                progress = (int)(p * 100);
                            }
                        }
                    }
                    catch
                    {
                        // A failing entry is logged and extraction moves on to the next entry
                        // instead of stopping.
                        Debuger.LogError("item uncompless fail:"+decCheck);
                    }
                }
            }
            if (fs != null)
            {
                fs.Close();
                fs.Dispose();
            }
        }
        public static void CompressInZlib(string sourceDire, string zipfile,ClassFilter filter = null)
        {
            // DirectoryName is the parent of sourceDire, and it is later stripped from each file
            // path, so entries are named relative to that parent and start with the source
            // folder's own name.
            FileInfo fileInfo = new FileInfo(sourceDire);
            if (fileInfo != null)
            {
                ZipStrings.CodePage = 65001;
                try
                {
                    ZipOutputStream zipStream = new ZipOutputStream(File.Create(zipfile));
                    string staticFile = fileInfo.DirectoryName.Replace(@"\", "/");

                    CreateZipFiles(sourceDire, zipStream, staticFile, filter);
                    zipStream.Flush();
                    // Closing the zip stream writes the archive's central directory and closes the
                    // file; without this the zip could not be read.
                    zipStream.Close();
                }
                catch
                {
                    // Any exception while packing is swallowed here after logging, so the caller
                    // gets no signal beyond the log.
                    Debug.LogError("CompressZlib fail");
                }
            }
        }

        /// <summary>
        /// Walks the folder depth first, calling itself for each subfolder and adding each file as
        /// an entry in the shared zip stream.
        /// </summary>
        private static void CreateZipFiles(string sourceFilePath, ZipOutputStream zipStream, string staticFile, IFilter filter = null)
        {
            Crc32 crc = new Crc32();
            string[] filesArray = Directory.GetFileSystemEntries(sourceFilePath);
            for (int i = 0; i < filesArray.Length; i++)
            {
                if (Directory.Exists(filesArray[i]))
                {
                    CreateZipFiles(filesArray[i], zipStream, staticFile, filter);
                }
                else
                {
                    // When a filter is given, files for which Filter returns true are left out of
                    // the archive.
                    if (filter != null && filter.Filter(filesArray[i]))
                        continue;
                    FileStream fileStream = File.OpenRead(filesArray[i]);
                    byte[] buffer = new byte[fileStream.Length];
                    fileStream.Read(buffer, 0, buffer.Length);
                    // For example, with staticFile "D:/res", the file "D:/res/ui/a.png" becomes
                    // the entry "/ui/a.png".
                    string culture = filesArray[i].Replace(@"\", "/").Replace(staticFile, string.Empty);
                    ZipEntry entry = new ZipEntry(culture);
                    entry.DateTime = System.DateTime.Now;
                    entry.Size = fileStream.Length;
                    fileStream.Close();
                    // and transfer the data
                    crc.Reset();
                    crc.Update(buffer);
                    entry.Crc = crc.Value;
                    zipStream.PutNextEntry(entry);
                    zipStream.Write(buffer, 0, buffer.Length);
                }
            }
        }
        #endregion
    }
}
