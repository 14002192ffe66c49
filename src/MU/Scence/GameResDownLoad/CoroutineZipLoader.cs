/*
 * Extracts a zip archive into a target folder with SharpZipLib, inside a coroutine. Uncompress
 * walks the entries in order. It resolves each entry's folder and file against m_UncompPath and
 * skips any entry whose path lands outside that root. Existing files are replaced. Data is copied
 * in 5120-byte chunks, flushing and yielding every 11 chunks. A missing archive or a read failure
 * closes the streams, deletes the archive and raises the error callback. Reaching the last entry
 * raises the complete callback.
 */
namespace MU.Scence.GameResDownLoad
{
    using ICSharpCode.SharpZipLib.Zip;
    using MU;
    using MU.Base.ResVersion;
    using MU.Tool;
    using System;
    using System.Collections;
    using System.IO;
    using UnityEngine;

    public class CoroutineZipLoader : CoroutineBaseLoader
    {
        private string m_SourcePath;
        private string m_UncompPath;
        private const int TimeOutWait = 0x1388;
        private const int TimeOutReadWrite = 0x7530;
        private const int BYTEBUFF = 0x1400;
        private const int BREAKNUM = 10;

        public CoroutineZipLoader(string sourcePath, string uncomPath, bool countProgress = true, int staPos = 0, int endPos = 100) : base(countProgress, staPos, endPos)
        {
            this.m_SourcePath = sourcePath;
            this.m_UncompPath = uncomPath;
        }

        /// <summary>
        /// The source archive is deleted on failure, so a later attempt needs a fresh copy of it.
        /// </summary>
        private void CallErrorBack(FileStream fileStream)
        {
            if (fileStream != null)
            {
                fileStream.Close();
            }
            if (PathHelper.GetInstance().F_CheckFileExists(this.m_SourcePath))
            {
                File.Delete(this.m_SourcePath);
            }
            this.V_ErrorCallback(Localization.Get("uncompl_error"));
        }

        /// <summary>
        /// Both paths are made absolute, use the platform separator and have trailing separators
        /// trimmed. A path counts as inside when it equals the root or starts with the root plus a
        /// separator. With root /data/res, the path /data/res/ui/a is inside, while /data/resX/a
        /// and anything reached through ".." past the root are not. The comparison is ordinal, so
        /// it is case-sensitive.
        /// </summary>
        private bool IsInsideUncompPath(string path)
        {
            char sep = Path.DirectorySeparatorChar;
            string root = Path.GetFullPath(string.IsNullOrEmpty(this.m_UncompPath) ? "." : this.m_UncompPath).Replace(Path.AltDirectorySeparatorChar, sep).TrimEnd(sep);
            string full = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path).Replace(Path.AltDirectorySeparatorChar, sep).TrimEnd(sep);
            return string.Equals(full, root, StringComparison.Ordinal) || full.StartsWith(root + sep, StringComparison.Ordinal);
        }

        /// <summary>
        /// Reads the next chunk of the current entry; returns -1 when the archive cannot be read.
        /// </summary>
        private int ReadChunk(ZipInputStream zipStream, byte[] data)
        {
            // The catch lives here because C# does not allow yield return inside a try block with
            // a catch clause. A return value of 0 marks the end of the current entry.
            try
            {
                return zipStream.Read(data, 0, data.Length);
            }
            catch (Exception)
            {
                return -1;
            }
        }

        private IEnumerator Uncompress()
        {
            yield return new WaitForEndOfFrame();
            FileStream fileStream = null;
            ZipInputStream zipStream = null;
            if (PathHelper.GetInstance().F_CheckFileExists(this.m_SourcePath))
            {
                fileStream = new FileStream(this.m_SourcePath, FileMode.Open, FileAccess.Read);
                zipStream = new ZipInputStream(fileStream);
                int readNum = 0;
                byte[] m_data = new byte[0x1400];
                ZipEntry theEntry = zipStream.GetNextEntry();
                while (theEntry != null)
                {
                    // For "ui/icons/a.png" this gives the folder "ui/icons" and the file "a.png".
                    // A folder-only entry such as "ui/" has an empty file name, so only its folder
                    // is created.
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);
                    if ((directoryName == null) || (directoryName == ""))
                    {
                        directoryName = this.m_UncompPath;
                    }
                    else
                    {
                        directoryName = PathHelper.GetInstance().F_PathCombinRelative(this.m_UncompPath, directoryName);
                    }
                    // Entries that escape the output root, such as "../../x.dll", are skipped
                    // without creating anything.
                    if (!this.IsInsideUncompPath(directoryName))
                    {
                        theEntry = zipStream.GetNextEntry();
                        continue;
                    }
                    Directory.CreateDirectory(directoryName);
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        string path = PathHelper.GetInstance().F_PathCombinRelative(directoryName, fileName);
                        if (!this.IsInsideUncompPath(path))
                        {
                            theEntry = zipStream.GetNextEntry();
                            continue;
                        }
                        // An existing file at the target is deleted first, so every extracted file
                        // fully replaces the old one.
                        if (PathHelper.GetInstance().F_CheckFileExists(path))
                        {
                            File.Delete(path);
                        }
                        FileStream streamWriter = File.Create(path);
                        int size;
                        for (size = this.ReadChunk(zipStream, m_data); size > 0; size = this.ReadChunk(zipStream, m_data))
                        {
                            streamWriter.Write(m_data, 0, size);
                            readNum++;
                            // Every 11 chunks, about 55 KB, the data is flushed and the coroutine
                            // yields one frame.
                            if (readNum > 10)
                            {
                                readNum = 0;
                                streamWriter.Flush();
                                yield return 1;
                            }
                        }
                        // A negative size means ReadChunk caught an exception. The whole
                        // extraction then stops and is reported as an error.
                        if (size < 0)
                        {
                            streamWriter.Close();
                            zipStream.Close();
                            this.CallErrorBack(fileStream);
                            yield break;
                        }
                        streamWriter.Flush();
                        streamWriter.Close();
                    }
                    theEntry = zipStream.GetNextEntry();
                }
            }
            else
            {
                // A missing archive is reported through the same path as a corrupt one.
                this.CallErrorBack(fileStream);
                yield break;
            }
            fileStream.Close();
            zipStream.Close();
            this.V_CompleteCallback();
        }

        public override void Start()
        {
            if (this.V_StatCallback != null)
            {
                this.V_StatCallback();
            }
            CoroutineManager.StartCoroutine(this.Uncompress());
        }
    }
}
