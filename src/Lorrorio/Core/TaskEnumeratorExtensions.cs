/*
 * Lets any IEnumerator be wrapped as a TaskEnumerator by calling operation.ToTaskEnumerator().
 */
using System.Collections;

namespace Lorrorio.Core
{
    public static class TaskEnumeratorExtensions
    {
        public static TaskEnumerator ToTaskEnumerator(this IEnumerator operation)
        {
            return new TaskEnumerator(operation);
        }
    }
}
