// Stand-in of the Unity engine, not the engine: script components with their invokes and
// coroutines, run by the frame loop in Engine.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken, Live, Started;
        private List<Invocation> _invokes = new List<Invocation>();
        private List<Coroutine> _coroutines = new List<Coroutine>();

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            _invokes.Add(new Invocation { Method = methodName, Due = Engine.ScaledTime + time, Rate = repeatRate });
        }

        public void CancelInvoke()
        {
            _invokes.Clear();
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Begin(methodName, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Begin(null, routine);
        }

        /// <summary>
        /// Stops only the coroutine that was started with this same instance.
        /// </summary>
        public void StopCoroutine(IEnumerator routine)
        {
            _coroutines.RemoveAll(c => c.Routine == routine);
        }

        public void StopCoroutine(string methodName)
        {
            _coroutines.RemoveAll(c => c.Method == methodName);
        }

        private Coroutine Begin(string method, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { Method = method, Routine = routine };
            _coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        private void Step(Coroutine coroutine)
        {
            coroutine.Frame = Engine.FrameCount;
            if (!coroutine.Routine.MoveNext())
            {
                _coroutines.Remove(coroutine);
                return;
            }
            object wait = coroutine.Routine.Current;
            // Any other yield, including a nested coroutine, resumes on the next frame in this
            // stub; Unity waits for a nested coroutine to finish.
            coroutine.ScaledDue = wait is WaitForSeconds scaled ? Engine.ScaledTime + scaled.Seconds : 0;
            coroutine.RealDue = wait is WaitForSecondsRealtime real ? Engine.RealTime + real.Seconds : 0;
        }

        /// <summary>
        /// Awake the first time the object is active in the hierarchy, then OnEnable or OnDisable
        /// whenever the behaviour goes live or stops being live. Deactivation ends its coroutines.
        /// </summary>
        internal void Sync()
        {
            if (gameObject.activeInHierarchy && !Awoken)
            {
                Awoken = true;
                Call("Awake");
            }
            if (isActiveAndEnabled != Live)
            {
                Live = !Live;
                Call(Live ? "OnEnable" : "OnDisable");
            }
            if (!gameObject.activeInHierarchy)
            {
                _coroutines.Clear();
            }
        }

        internal void Call(string method, object value = null)
        {
            MethodInfo info = Engine.Method(GetType(), method);
            // Exceptions thrown by the method propagate to the caller in this stub; Unity logs
            // them and carries on.
            info?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal void RunInvokes()
        {
            foreach (Invocation invocation in _invokes.ToArray())
            {
                if (invocation.Due <= Engine.ScaledTime + Engine.Epsilon && _invokes.Contains(invocation))
                {
                    if (invocation.Rate > 0)
                    {
                        invocation.Due += invocation.Rate;
                    }
                    else
                    {
                        _invokes.Remove(invocation);
                    }
                    Call(invocation.Method);
                }
            }
        }

        internal void RunCoroutines()
        {
            foreach (Coroutine coroutine in _coroutines.ToArray())
            {
                if (_coroutines.Contains(coroutine) && coroutine.Frame < Engine.FrameCount
                    && coroutine.ScaledDue <= Engine.ScaledTime + Engine.Epsilon && coroutine.RealDue <= Engine.RealTime + Engine.Epsilon)
                {
                    Step(coroutine);
                }
            }
        }

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneFor(owner);
            copy.Awoken = copy.Live = copy.Started = false;
            copy._invokes = new List<Invocation>();
            copy._coroutines = new List<Coroutine>();
            return copy;
        }

        private class Invocation
        {
            public string Method;
            public double Due;
            public float Rate;
        }
    }

    public sealed class Coroutine
    {
        internal string Method;
        internal IEnumerator Routine;
        internal double ScaledDue, RealDue;
        internal int Frame;
    }

    /// <summary>
    /// Waits in scaled time, so it stalls while Time.timeScale is 0.
    /// </summary>
    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float Seconds;

        public WaitForSecondsRealtime(float time)
        {
            Seconds = time;
        }
    }
}
