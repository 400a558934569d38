/*
 * Builds the advanced-rules board inside a UIGrid from buff rows, at most one timer and at most
 * one counter. The timer and counter are both cloned from the counter prefab and put in different
 * modes. Adding either again destroys the previous one first. The update methods forward to an
 * existing row and do nothing if none was added. Reposition runs the grid layout on a Task after a
 * short delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Lorrorio.Core;

public class UIAdvancedRulesBoardComponent : MonoBehaviour {
	[SerializeField]
	private UIAdvancedRuleBuffComponent _buffComponentPrefab;
	[SerializeField]
	private UIAdvancedRuleCounterComponent _counterComponentPrefab;
	[SerializeField]
	private UIGrid _grid;

	private UIAdvancedRuleCounterComponent _timerComponent;
	private UIAdvancedRuleCounterComponent _counterComponent;
	private List<UIAdvancedRuleBuffComponent> _buffComponents = new List<UIAdvancedRuleBuffComponent>();
	
	public void AddBuff (Buff buff) {
		var buffComponent = Instantiate (_buffComponentPrefab) as UIAdvancedRuleBuffComponent;
		buffComponent.Init (buff);
		buffComponent.transform.ReParent (_grid.transform);
		// Buff rows are only tracked in the list; nothing here removes them.
		_buffComponents.Add (buffComponent);
	}

	public void AddTimer (int maxTime) {
		if (_timerComponent !=  null) {
			// Destroyed immediately so the old row has already left the grid before the new one is
			// added.
			DestroyImmediate(_timerComponent.gameObject);
		}
		_timerComponent = Instantiate (_counterComponentPrefab) as UIAdvancedRuleCounterComponent;
		_timerComponent.InitTimer (maxTime);
		_timerComponent.transform.ReParent (_grid.transform);
	}

	public void AddCounter (int maxCount) {
		if (_counterComponent !=  null) {
			DestroyImmediate(_counterComponent.gameObject);
		}
		_counterComponent = Instantiate (_counterComponentPrefab) as UIAdvancedRuleCounterComponent;
		_counterComponent.InitCounter (maxCount);
		_counterComponent.transform.ReParent (_grid.transform);
	}

	public void Reposition () {
		new Task (DelayedReposition(), true);
	}

	public IEnumerator DelayedReposition () {
		// Four skipped frames delay the grid layout until after the call.
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		_grid.Reposition ();
	}

	public void UpdateTimer (int timeLeft) {
		if (_timerComponent != null) {
			_timerComponent.SetTimer (timeLeft);
		}
	}

	public void UpdateCounter (int count) {
		if (_counterComponent != null) {
			_counterComponent.SetCounter (count);
		}
	}

	public void Hide () {
		// Hides only the grid, so the rows and their references stay and can still be updated.
		_grid.gameObject.SetActive (false);
	}
}
