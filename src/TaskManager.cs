/*
 * Singleton manager whose Init creates an empty task table; the Accept and Complete bodies are
 * empty.
 */
using System.Collections;


public class TaskManager : UnitySingleton<TaskManager>, IManager
{
    private Hashtable Tasks;
    public bool Init()
    {
        Tasks = new Hashtable();
        return true;
    }

    public void Accept(int taskId)// 接任务
    {
    }

    public void Complete(int taskId)
    {
    }
}
