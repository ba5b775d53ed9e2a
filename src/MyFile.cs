/*
 * Opens content as a StreamReader from a URL, a local path or a byte array. A path containing ://
 * is downloaded with WWW and passed to the byte overload; any other path must exist on disk. On
 * failure these methods log and return null, and the caller owns the returned reader.
 */
using System;
using UnityEngine;
using System.IO;
public class MyFile
{
    #region [func] LoadFile
    /// <summary>
    /// 读取文件
    /// </summary>
    /// <param name="path">文件路径</param>
    /// <returns></returns>
    public static StreamReader LoadFile(string path)
    {
        FileStream stream = null;
        try
        {
            if (path.Contains("://"))
            {
                WWW w = new WWW(path);
                // Busy-waits on the calling thread until the download finishes, blocking it for
                // the whole request.
                do { } while (!w.isDone);
                return LoadFile(w.bytes);
            }
            if (!File.Exists(path))
            {
                Helper.LogError("File does not exist : " + path);
                return null;
            }
            stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            if (stream == null)
            {
                Helper.LogError("stream error.");
                return null;
            }
            StreamReader reader = new StreamReader(stream);
            return reader;
        }
        catch (Exception e)
        {
            // Closes the file stream if it was opened before the exception, since no reader holds
            // it yet.
            if (stream != null)
            {
                stream.Close();
            }
            Helper.LogError("load " + path + " error.");
            Helper.LogError(e.GetType());
            Helper.LogError(e.Data);
            return null;
        }
    }


    /// <summary>
    /// 读取文件
    /// </summary>
    /// <param name="bytes">文件内容</param>
    /// <returns></returns>
    public static StreamReader LoadFile(byte[] bytes)
    {
        // StreamReader defaults to UTF-8 and switches encoding when the bytes start with a byte
        // order mark.
        MemoryStream stream = new MemoryStream(bytes);
        StreamReader reader = new StreamReader(stream);
        return reader;
    }
    #endregion
}
