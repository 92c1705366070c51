// Stand-in for the Unity engine: only the members this project calls.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        // Engine bookkeeping; kept here so that Instantiate does not copy it.
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the iterator to its first yield at once; the rest runs in the frames' coroutine step.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            c.Advance();
            if (!c.done)
            {
                Engine.coroutines.Add(c);
            }
            return c;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        internal int resumeFrame;
        internal double resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Advance()
        {
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (System.Exception e)
            {
                Engine.Report(e, owner.GetType().Name + " coroutine");
                more = false;
            }
            if (!more)
            {
                done = true;
                return;
            }
            // null (or anything else) waits for the next frame; WaitForSeconds also for the game time.
            resumeFrame = Engine.frame + 1;
            resumeTime = routine.Current is WaitForSeconds w ? Time.exactTime + w.seconds : double.NegativeInfinity;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class RangeAttribute : System.Attribute
    {
        public RangeAttribute(int min, int max)
        {
        }

        public RangeAttribute(float min, float max)
        {
        }
    }
}
