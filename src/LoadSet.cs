/*
 * Describes the LoadSet document: four wrapped lists of name and ID records and one CharacterModel
 * element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("LoadSet")]
public class LoadSet
{
    /// <summary>
    /// XmlArray names the wrapper element and XmlArrayItem the child, so ActionSet holds Action
    /// elements; IsNullable lets an xsi:nil item load as a null entry.
    /// </summary>
    [XmlArray("ActionSet"),XmlArrayItem(elementName:"Action",IsNullable=true,Type=typeof(ActionData))]
    public List<ActionData> ActionSet = new List<ActionData>();
    [XmlArray("ModelSet"),XmlArrayItem(elementName:"Model",IsNullable=true,Type=typeof(ModelData))]
    public List<ModelData> ModelSet = new List<ModelData>();
    [XmlArray("EffectSet"),XmlArrayItem(elementName:"Effect",IsNullable=true,Type=typeof(EffectData))]
    public List<EffectData> EffectSet = new List<EffectData>();
    [XmlArray("IconSet"),XmlArrayItem(elementName:"Icon",IsNullable=true,Type=typeof(IconData))]
    public List<IconData> IconSet = new List<IconData>();

    /// <summary>
    /// Created up front, so a document without CharacterModel still yields an object with every
    /// field zero.
    /// </summary>
    [XmlElement("CharacterModel")]
    public CharacterModelSet charModel = new CharacterModelSet();
}
