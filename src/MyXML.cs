using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Reads the client's XML tables and settings with XmlSerializer; the root classes carry the
/// System.Xml.Serialization attributes. A missing source or bad XML logs and returns null, so each
/// caller keeps its own default.
/// </summary>
public class MyXML
{
    /// <summary>
    /// Table held as a TextAsset in an asset bundle.
    /// </summary>
    public static T LoadXml<T>(TextAsset asset) where T : class
    {
        if (asset == null)
        {
            Helper.LogError("MyXML.LoadXml<" + typeof(T).Name + ">: no TextAsset");
            return null;
        }
        return LoadXml<T>(asset.bytes);
    }

    /// <summary>
    /// XML downloaded as raw bytes (the game configure file, the charge table).
    /// </summary>
    public static T LoadXml<T>(byte[] bytes) where T : class
    {
        if (bytes == null || bytes.Length == 0)
        {
            Helper.LogError("MyXML.LoadXml<" + typeof(T).Name + ">: no data");
            return null;
        }
        try
        {
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                XmlSerializer xs = new XmlSerializer(typeof(T));
                return xs.Deserialize(ms) as T;
            }
        }
        catch (Exception e)
        {
            Helper.LogError("MyXML.LoadXml<" + typeof(T).Name + "> error: " + e.Message);
            return null;
        }
    }

    /// <summary>
    /// XML kept as a string, as LocalSetting stores objects (SaveData writes it).
    /// </summary>
    public static T LoadData<T>(string xml) where T : class
    {
        if (string.IsNullOrEmpty(xml))
        {
            return null;
        }
        try
        {
            using (StringReader sr = new StringReader(xml))
            {
                XmlSerializer xs = new XmlSerializer(typeof(T));
                return xs.Deserialize(sr) as T;
            }
        }
        catch (Exception e)
        {
            Helper.LogError("MyXML.LoadData<" + typeof(T).Name + "> error: " + e.Message);
            return null;
        }
    }

    /// <summary>
    /// The string form LoadData reads back.
    /// </summary>
    public static string SaveData<T>(T data)
    {
        if (data == null)
        {
            return string.Empty;
        }
        using (Utf8StringWriter sw = new Utf8StringWriter())
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));
            xs.Serialize(sw, data);
            return sw.ToString();
        }
    }

    private class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
