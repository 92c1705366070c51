// Stand-in for the Unity engine: only the members this project calls.

namespace UnityEngine.EventSystems
{
    // The host wires a finger on or off an on-screen button to these.
    public class EventTrigger : MonoBehaviour
    {
        public System.Action pointerDown;
        public System.Action pointerUp;

        public void OnPointerDown()
        {
            if (pointerDown != null)
            {
                pointerDown();
            }
        }

        public void OnPointerUp()
        {
            if (pointerUp != null)
            {
                pointerUp();
            }
        }
    }
}
