/*
 * Base for tutorial skip rules; the step manager queries the ones on its object and skips the
 * tutorial if any returns true.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
	public abstract class BaseSkipCondition : MonoBehaviour
	{
		public abstract bool Skip();
	}
}
