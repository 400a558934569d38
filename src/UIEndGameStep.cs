/*
 * Base for one stage of the end-game sequence. Init supplies the GameObject its tweens run on,
 * Execute starts the stage, Update is polled, SkipToEnd jumps to the final state, and Done reports
 * completion.
 */
using UnityEngine;

public abstract class UIEndGameStep
{
    protected GameObject _gameObject;
    protected bool _done;

    public bool Done
    {
        get { return _done; }
    }

    public void Init(GameObject gameObject)
    {
        _gameObject = gameObject;
    }

    public virtual void Stop()
    {
        // Every LeanTween tween on the object given to Init is cancelled, so Init must have been
        // called first.
        LeanTween.cancel(_gameObject);
    }

    public virtual void Update() { }

    #region Core

    public abstract void Execute();

    public abstract void SkipToEnd();

    #endregion
}
