/*
 * Base for unlock checks; each subclass's Test reports whether its condition holds.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.UnlockCondition
{
	public abstract class BaseUnlockCondition : MonoBehaviour
	{
		public abstract bool Test();
	}
}
