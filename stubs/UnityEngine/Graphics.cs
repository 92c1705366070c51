// Stand-in for the Unity engine: only the members this project calls.

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    // Holds what would be drawn; nothing is rendered.
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        // The first active object tagged "MainCamera" that has a Camera.
        public static Camera main
        {
            get
            {
                GameObject found = Engine.SceneObjects().Find(go => go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null);
                return found == null ? null : found.GetComponent<Camera>();
            }
        }
    }
}
