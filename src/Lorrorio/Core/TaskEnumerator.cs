using System;
using System.Collections;

namespace Lorrorio.Core
{
    /// <summary>
    /// Steps an operation's IEnumerator by hand and records whether it ran to its end: an exception
    /// thrown by the operation ends it as failed.
    /// </summary>
    public class TaskEnumerator
    {
        private readonly IEnumerator _operation;
        private bool _succeeded;

        public TaskEnumerator(IEnumerator operation)
        {
            _operation = operation;
        }

        /// <summary>
        /// Valid once MoveNext has returned false.
        /// </summary>
        public bool HasSucceeded
        {
            get { return _succeeded; }
        }

        /// <summary>
        /// Steps the operation once. Returns false when it has ended, successfully or not.
        /// </summary>
        public bool MoveNext()
        {
            try
            {
                if (_operation != null && _operation.MoveNext())
                {
                    return true;
                }
                _succeeded = true;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
                _succeeded = false;
            }
            return false;
        }
    }
}
