/*
 * Initializes the content provider and waits for it, skipping the work when the provider already
 * reports Initialized.
 */
using System.Collections;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.Social;
using Lorrorio.Unity.BuildTools;

namespace Lorrorio.Boot
{
	public class InitializeContentProvider : BaseBootStep
	{
		public override IEnumerator Run()
		{
			if (ContentProvider.Instance.CurrentState != ContentProvider.State.Initialized)
			{
				Task init = new Task(ContentProvider.Instance.Init());
				while (init.Running)
				{
					yield return null;
				}
			}
		}
	}
}
