// Stand-in for the engine's UnityEngine.MonoBehaviour (and ScriptableObject): a game script.
// Its messages (Awake, Start, Update...) are called by EngineLoop; Invoke and coroutines run on it.
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledCalled;

        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add(new EngineLoop.Invocation { target = this, method = methodName, time = Time.time + time, repeat = -1f });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineLoop.invokes.Add(new EngineLoop.Invocation { target = this, method = methodName, time = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke()
        {
            EngineLoop.invokes.RemoveAll(i => ReferenceEquals(i.target, this));
        }

        public void CancelInvoke(string methodName)
        {
            EngineLoop.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return EngineLoop.invokes.Any(i => ReferenceEquals(i.target, this) && i.method == methodName);
        }

        // Runs to its first yield now, as in the engine; not on an inactive object.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!", this);
                return null;
            }
            var co = new Coroutine { owner = this, routine = routine };
            co.stack.Push(routine);
            EngineLoop.coroutines.Add(co);
            EngineLoop.Step(co);
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            IEnumerator routine = EngineLoop.Find(GetType(), methodName)?.Invoke(this, null) as IEnumerator;
            // A method that is not found or does not return an IEnumerator gives null here without
            // a message, while the engine logs an error that the coroutine couldn't be started.
            Coroutine co = routine != null ? StartCoroutine(routine) : null;
            if (co != null) co.methodName = methodName;
            return co;
        }

        public void StopCoroutine(Coroutine routine) { Stop(co => co == routine); }
        public void StopCoroutine(IEnumerator routine) { Stop(co => co.routine == routine); }
        public void StopCoroutine(string methodName) { Stop(co => co.methodName == methodName); }
        public void StopAllCoroutines() { Stop(co => true); }

        void Stop(System.Func<Coroutine, bool> match)
        {
            foreach (Coroutine co in EngineLoop.coroutines.Where(co => ReferenceEquals(co.owner, this) && match(co)).ToList())
            {
                co.done = true;
                EngineLoop.coroutines.Remove(co);
            }
        }
    }

    /// <summary>
    /// Empty here: there is no CreateInstance, which the engine offers for making these assets at
    /// run time.
    /// </summary>
    public class ScriptableObject : Object
    {
    }
}
