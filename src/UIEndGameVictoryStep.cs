/*
 * Base for a step animated on a GameObject. Init must supply the object before Stop cancels its
 * LeanTween tweens. Subclasses implement Execute and SkipToEnd and set _done.
 */
using UnityEngine;

public abstract class UIEndGameVictoryStep {

	protected GameObject _gameObject;
	protected bool _done;


	public abstract void Execute();
	public abstract void SkipToEnd();

	public virtual void Stop() {
		LeanTween.cancel(_gameObject);
	}

	public virtual void Update() {
	}

	protected UIEndGameVictoryStep() {
	}
	
	public bool Done {
		get {
			return _done;
		}
	}
	public void Init(GameObject gameObject) {
		_gameObject = gameObject;
	}
}
