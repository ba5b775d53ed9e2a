// Stand-in for the Unity engine: the Android bridge, the movie player and IMGUI, none of which
// exist here. Each Android call is printed and returns the type's default (a Java object comes back as
// a stand-in object whose calls are printed too); the Java side's answers sent back to a game object
// (UnityPlayer.UnitySendMessage) come from AndroidBridge; a movie "plays" at once.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string m_className;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_className = className;
            Console.WriteLine("[android] new " + className + "(" + string.Join(", ", args ?? new object[0]) + ")");
        }

        public void Call(string methodName, params object[] args) { Print("Call", methodName, args); AndroidBridge.Answer(methodName); }

        public T Call<T>(string methodName, params object[] args) { Print("Call", methodName, args); return Result<T>(methodName); }

        public void CallStatic(string methodName, params object[] args) { Print("CallStatic", methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args) { Print("CallStatic", methodName, args); return Result<T>(methodName); }

        public T Get<T>(string fieldName) { Print("Get", fieldName, null); return Result<T>(fieldName); }

        public T GetStatic<T>(string fieldName) { Print("GetStatic", fieldName, null); return Result<T>(fieldName); }

        private T Result<T>(string name)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(m_className + "." + name);
            return default(T);
        }

        private void Print(string kind, string name, object[] args)
        {
            Console.WriteLine("[android] " + m_className + "." + kind + " " + name + "(" + string.Join(", ", args ?? new object[0]) + ")");
        }

        public void Dispose() { }
    }

    /// <summary>
    /// Not Unity's API: what the Java side of the bridge holds and how it answers a call, as its
    /// UnityPlayer.UnitySendMessage(object, method, text) does: to the named game object's method.
    /// </summary>
    public static class AndroidBridge
    {
        /// <summary>The platform's Facebook activities open to the player (GetFBActivityNum counts them).</summary>
        public static int FacebookActivities = 1;

        internal static void Answer(string methodName)
        {
            if (methodName == "GetFBActivityNum")
            {
                // "count,code": code 0 is no error.
                SendMessage("AllSDKManager", "GetFaceBookActivityCount", FacebookActivities + ",0");
            }
        }

        private static void SendMessage(string objectName, string methodName, string text)
        {
            GameObject go = GameObject.Find(objectName);
            if (go != null) go.SendMessage(methodName, text, SendMessageOptions.DontRequireReceiver);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Console.WriteLine("[engine] Handheld.PlayFullScreenMovie " + path);
            return true;
        }
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public static class GUI
    {
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static bool Button(Rect position, string text) { return false; }
    }
}
