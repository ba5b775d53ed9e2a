/*
 * Reads the q_task_mainManager table: each q_task_main element becomes a task_value whose chapter,
 * task id and float value come from its attributes, kept in document order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
[XmlRootAttribute("q_task_mainManager")]
public class TaskValue
{
    [XmlElementAttribute("q_task_main")]
    public List<task_value> ItemList = new List<task_value>();

    public TaskValue()
    {
    }
}

[XmlRootAttribute("q_task_main")]
public class task_value
{
    [XmlAttributeAttribute("q_chapter")]
    public int chapter;

    [XmlAttributeAttribute("q_taskid")]
    public int taskid;

    [XmlAttributeAttribute("q_taskvalue")]
    public float taskvalue;
}
