// Stand-in for the Unity engine: only the members this project calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal readonly List<System.Delegate> listeners = new List<System.Delegate>();

        // Any parameterless delegate: a method group, a lambda, a UnityAction or a System.Action.
        public void AddListener(System.Delegate call)
        {
            if (call != null)
            {
                listeners.Add(call);
            }
        }

        public void Invoke()
        {
            foreach (System.Delegate call in listeners.ToArray())
            {
                if (call is System.Action action)
                {
                    action();
                }
                else if (call is UnityAction unityAction)
                {
                    unityAction();
                }
                else
                {
                    call.DynamicInvoke();
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent
        {
        }
    }
}
