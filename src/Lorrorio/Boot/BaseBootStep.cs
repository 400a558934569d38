/*
 * Base type for boot steps, each doing its work through the enumerator from Run.
 */
using System.Collections;

namespace Lorrorio.Boot {
	public abstract class BaseBootStep
	{
		public abstract IEnumerator Run();
	}
}
