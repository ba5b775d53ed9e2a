/*
 * Vector and quaternion holders that XmlSerializer writes as x, y, z and w attributes, with
 * conversions to and from Unity's struct types. The parameterless constructors let the serializer
 * create them. SkillModelConfig collects the q_skill_model elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class MyVector3
{
    [XmlAttribute("x")]
    public float x;
    [XmlAttribute("y")]
    public float y;
    [XmlAttribute("z")]
    public float z;
    public MyVector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }
    public MyVector3(UnityEngine.Vector3 v)
    {
        x = v.x;
        y = v.y;
        z = v.z;
    }
    public MyVector3()
    {

    }
    public UnityEngine.Vector3 GetVector3()
    {
        return new UnityEngine.Vector3(x, y, z);
    }
}

public class MyVector4
{
    [XmlAttribute("x")]
    public float x;
    [XmlAttribute("y")]
    public float y;
    [XmlAttribute("z")]
    public float z;
    [XmlAttribute("w")]
    public float w;
    public MyVector4(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }
    public MyVector4(UnityEngine.Vector4 v)
    {
        x = v.x;
        y = v.y;
        z = v.z;
        w = v.w;
    }
    public MyVector4(UnityEngine.Quaternion q)
    {
        x = q.x;
        y = q.y;
        z = q.z;
        w = q.w;
    }
    public MyVector4()
    {

    }
    public UnityEngine.Vector4 GetVector4()
    {
        return new UnityEngine.Vector4(x, y, z, w);
    }

    /// <summary>
    /// Builds the quaternion from the stored components as they are, without normalizing, so values
    /// copied from a Quaternion round-trip exactly.
    /// </summary>
    public UnityEngine.Quaternion GetQuaternion()
    {
        return new UnityEngine.Quaternion(x, y, z, w);
    }
}

[XmlRoot ("q_skill_modelManager")]
public class SkillModelConfig
{
    [XmlElement ("q_skill_model")]
    public List<SkillModel> skillModels = new List<SkillModel>();
}
