// Stand-in for the Unity engine: Component and Behaviour. A component belongs to one GameObject;
// the lookups forward to it. Behaviour.enabled sends OnEnable/OnDisable like Unity.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }

        public Transform transform { get { return m_gameObject?.m_transform; } }

        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

        public bool CompareTag(string tag) { return m_gameObject.CompareTag(tag); }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }

        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }

        public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }

        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }

        public Component[] GetComponents(Type type) { return m_gameObject.GetComponents(type); }

        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }

        public T GetComponentInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }

        public Component GetComponentInChildren(Type type) { return m_gameObject.GetComponentInChildren(type); }

        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }

        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }

        public Component GetComponentInParent(Type type) { return m_gameObject.GetComponentInParent(type); }

        public T[] GetComponentsInParent<T>() { return m_gameObject.GetComponentsInParent<T>(); }

        public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }

        public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            m_gameObject.BroadcastMessage(methodName, value, options);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        internal bool m_awoken;
        internal bool m_onEnabled;   // OnEnable delivered and OnDisable not yet
        internal bool m_started;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (m_destroyed || m_gameObject is null || !m_awoken || !m_gameObject.activeInHierarchy) return;
                if (value) Engine.CallEnable(this);
                else Engine.CallDisable(this);
            }
        }
    }
}
