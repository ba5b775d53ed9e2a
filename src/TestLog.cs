/*
 * Keeps a static debug text buffer that Log fills and OnGUI draws on screen in 24-point red. It
 * also offers a static event whose handlers live in the private delegate lp. The test methods
 * write through Helper.LogError.
 */
using UnityEngine;

public class TestLog : MonoBehaviour
{
    public delegate void mytest(int e);
    /// <summary>
    /// Subscribers are combined into lp, and usetest invokes all of them with 3.
    /// </summary>
    public static event mytest ecevttest
    {
        add { lp += value; }
        remove { lp -= value; }
    }

    private GUIStyle bb=new GUIStyle();

    private static mytest lp;

	// Use this for initialization
	void Start () {
	    bb.fontSize=24;
        bb.normal.textColor=Color.red;
    }

    static int line1=0;
    static int line2=0;
    static string debugStrLog = string.Empty;
    static string debugStrError = string.Empty;
    static string debugStrPrint = string.Empty;
    static int MaxLine = 40;

    void OnGUI()
    {
        GUI.Label(new Rect(20, 20, 500, 800), debugStrLog, bb);
    }

    public static void Log(string str, bool newLine)
    {
        line1++;
        // Every twentieth call (half of MaxLine) discards the buffer, so that call's message
        // starts it afresh; the 20th call clears the first 19.
        if (line1 >= MaxLine / 2)
        {
            line1 = 0;
            debugStrLog = string.Empty;
        }
        str = "LOG: " + str;
        // Without newLine, the message is appended to the current line.
        if (newLine) { debugStrLog = debugStrLog + "\n" + str; }
        else { debugStrLog += str; }
    }

    public static void Log(string str)
    {
        Log(str, true);
    }

    public static void LogError(string str)
    {
        LogError(str, true);
    }

    public static void LogError(string str, bool newLine)
    {

    }

    public static void Print(object obj)
    {
        Print(obj.ToString());
    }

    public static void Print(string str)
    {
        Print(str, true);
    }

    public static void Print(string str, bool newLine)
    {

    }



    private static void newtest(int i)
    {
       Helper.LogError("err:"+i);
    }

    private static void newtest1(int i)
    {
        Helper.LogError("err:" + i);
    }

    private void usetest()
    {
        System.Text.StringBuilder builder=new System.Text.StringBuilder();
        int a=123456;
        string xx = a.ToString();
        Helper.LogError("str 长度："+ xx.Length);
        // Copies the digits of 123456 one character at a time, then logs each by index 0 to 5.
        for (int t = 0; t < xx.Length; t++)
        {
            builder.Append(xx.Substring(t, 1));
        }
        Helper.LogError("sb："+ builder);

        for (int tt = 0; tt < builder.Length; tt++)
        {
            Helper.LogError(tt+":"+builder[tt]);
        }

        lp(3);
    }

    public void myfinish()
    {
        Helper.LogError("111111111111111111");
    }

    public void myfinish2()
    {
        Helper.LogError("2222222222222222222");
    }
}
