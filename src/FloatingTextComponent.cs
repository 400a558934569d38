/*
 * Queues action results for a character and shows them one at a time as pooled floating texts,
 * spaced by the delay set on the text prefab. Each Update first despawns finished texts. Then,
 * once the countdown has run out, it spawns the next queued entry under the UI root, anchored to
 * this transform.
 */
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Skills;
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;

public class FloatingTextComponent : MonoBehaviour
{
	private readonly Queue<ActionInfos> _queue = new Queue<ActionInfos>();

	private float _timeForNext;
	private readonly List<HealthTextComponent> _activeTexts = new List<HealthTextComponent>();

	private bool _enabled = true;

	public void ShowActionText(ActionInfos info)
	{
		// Drops entries that need an amount but carry zero, and drops every entry while disabled.
		if ((info.Amount == 0 && info.NeedsAmount) || !_enabled)
		{
			return;
		}

		_queue.Enqueue(info);
	}

	private void ShowText(ActionInfos info)
	{
		HealthTextComponent text = PoolManager.Pools[Pools.InGameUI].Spawn("Prefab_Text").GetComponent<HealthTextComponent>();
		Transform uiRoot = RegisterComponent.GetComponent<Transform>("UI");
		text.transform.ReParent(uiRoot);
		text.Show(info, transform);
		_activeTexts.Add(text);
	}

	private void Update()
	{
		foreach (HealthTextComponent text in _activeTexts)
		{
			if (text.IsFinished())
			{
				PoolManager.Pools[Pools.InGameUI].Despawn(text.transform);
			}
		}
		_activeTexts.RemoveAll(t => t.IsFinished());

		if (_timeForNext <= 0f)
		{
			if (_queue.Count > 0)
			{
				ActionInfos info = _queue.Dequeue();
				ShowText(info);
				// The list is not empty here because ShowText just added to it; with a 0.3 second
				// delay, three queued entries appear about 0.3 seconds apart.
				_timeForNext = _activeTexts[0].DelayBetweenText;
			}
		}
		else
		{
			_timeForNext -= Time.deltaTime;
		}
	}

	public void Enable(bool enable)
	{
		_enabled = enable;
	}
}
