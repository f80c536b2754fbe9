// Stand-in for Unity's MonoBehaviour: coroutines, Invoke, and calls by method name as the player makes them.
using System.Collections;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine) => Host.coroutines.RemoveAll(c => c.routine == routine);
        public void StopAllCoroutines() => Host.coroutines.RemoveAll(c => c.owner == this);
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.time + time));
        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        public static void print(object message) => Debug.Log(message);

        internal override Component Clone()
        {
            var copy = (MonoBehaviour)base.Clone();
            copy.awoken = copy.started = false;
            return copy;
        }

        // Calls the method of that name, of any visibility, whose parameter fits the value (or that takes none).
        internal bool Call(string methodName, object value = null)
        {
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (var method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var parameters = method.GetParameters();
                    if (method.Name != methodName || parameters.Length > 1 || (parameters.Length == 1 && !parameters[0].ParameterType.IsInstanceOfType(value)))
                    {
                        continue;
                    }
                    try
                    {
                        method.Invoke(this, parameters.Length == 0 ? null : new[] { value });
                    }
                    catch (TargetInvocationException e)
                    {
                        // An exception thrown by the called method is rethrown with its own type
                        // and stack and propagates out of the host's frame loop, whereas Unity
                        // logs it and goes on with the other scripts.
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
