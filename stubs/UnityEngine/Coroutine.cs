// Stand-in for Unity's Coroutine: a routine of a script, resumed by the host's frames.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        double resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready => routine.Current is AsyncOperation operation ? operation.isDone : Host.time >= resumeAt - 1e-6;

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                Host.coroutines.Remove(this);
            }
            else
            {
                // Any other yielded value, such as another Coroutine, waits only one frame here,
                // unlike Unity.
                resumeAt = Host.time + (routine.Current is WaitForSeconds wait ? wait.seconds : Time.deltaTime);
            }
        }
    }
}
