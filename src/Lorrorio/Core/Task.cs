using System.Collections;

namespace Lorrorio.Core
{
    /// <summary>
    /// Runs an IEnumerator as a coroutine on the shared CoroutineHelper, so code that is not a
    /// MonoBehaviour (boot steps, services) can run coroutines. The first step runs at once when the
    /// task starts, as StartCoroutine does. A null enumerator finishes at once.
    /// </summary>
    public class Task
    {
        /// <summary>
        /// manual is true when the task ended through Stop rather than by running to its end.
        /// </summary>
        public delegate void FinishedHandler(bool manual);

        /// <summary>
        /// Raised once when the task ends, whether it ran out or was stopped.
        /// </summary>
        public event FinishedHandler Finished;

        private readonly IEnumerator _coroutine;
        private bool _running;
        private bool _stopped;

        public Task(IEnumerator coroutine) : this(coroutine, true)
        {
        }

        public Task(IEnumerator coroutine, bool autoStart)
        {
            _coroutine = coroutine;
            if (autoStart)
            {
                Start();
            }
        }

        /// <summary>
        /// True from Start until the coroutine ends or is stopped. An exception inside the
        /// coroutine ends it as in Unity, and Running then stays true.
        /// </summary>
        public bool Running
        {
            get { return _running; }
        }

        public void Start()
        {
            _running = true;
            SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(CallWrapper());
        }

        /// <summary>
        /// The coroutine is not stepped again; Finished is raised on the next frame with manual true.
        /// </summary>
        public void Stop()
        {
            _stopped = true;
            _running = false;
        }

        private IEnumerator CallWrapper()
        {
            IEnumerator enumerator = _coroutine;
            while (_running)
            {
                if (enumerator != null && enumerator.MoveNext())
                {
                    yield return enumerator.Current;
                }
                else
                {
                    _running = false;
                }
            }

            FinishedHandler handler = Finished;
            if (handler != null)
            {
                handler(_stopped);
            }
        }
    }
}
