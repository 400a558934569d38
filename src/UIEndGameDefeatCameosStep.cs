/*
 * An end-of-game step that shows one cameo per character, placed under an anchor layout chosen by
 * party size. Executing the step only marks it done. SkipToEnd cancels tweens and skips every
 * cameo created by InitCameosStep, so the cameos exist to be skipped only after that call.
 */
using System.Collections.Generic;

using Lorrorio.SabersEdge.Data;
using UnityEngine;

[System.Serializable]
public class UIEndGameDefeatCameosStep : UIEndGameStep
{

	[SerializeField]
    private Transform _oneCameoAnchor;

    [SerializeField]
    private Transform _twoCameoAnchors;

    [SerializeField]
    private Transform _threeCameoAnchors;

    [SerializeField]
    private Transform _fourCameoAnchors;

    [SerializeField]
    private UIFullScreenInputComponent _fullScreenInput;

    [SerializeField]
    private GameObject _cameoPrefab;

    List<Character> _characters;
    /// <summary>
    /// Filled by InitCameosStep and walked by SkipToEnd to skip each cameo.
    /// </summary>
    List<UIEndGameDefeatCameoComponent> _cameoComponents = new List<UIEndGameDefeatCameoComponent>();

	public void InitCameosStep (List<Character> characters)
	{
        _characters = characters;

        Transform cameoAnchor = null;

        // Only counts of 1 to 4 select an anchor layout.
        switch (_characters.Count)
        {
            case 1:
                cameoAnchor = _oneCameoAnchor;
                break;
            case 2:
                cameoAnchor = _twoCameoAnchors;
                break;
            case 3:
                cameoAnchor = _threeCameoAnchors;
                break;
            case 4:
                cameoAnchor = _fourCameoAnchors;
                break;
            default:
                break;
        }

        for(int i = 0; i < _characters.Count; i++)
        {
            // Each layout anchor holds children named "1", "2" and so on in slot order. Character
            // i goes under child i + 1.
            var cameoAnchors = cameoAnchor.FindChild((i + 1).ToString()); 
            var cameo = GameObject.Instantiate(_cameoPrefab) as GameObject;
            cameo.transform.ReParent(cameoAnchors);
            var component = cameo.GetComponent<UIEndGameDefeatCameoComponent>();
            component.Init(_characters[i]);
            _cameoComponents.Add(component);
        }
	}

	public override void Execute ()
	{
        Init();
	}

	private void Init ()
	{
        Finish();
	}

	public override void SkipToEnd ()
	{
        // Cancels tweens on the step's object before skipping the cameos; Stop and Finish then
        // mark the step complete.
        LeanTween.cancel(_gameObject);
        foreach (var cameo in _cameoComponents)
        {
            cameo.Skip();
        }

        Stop();
        
        Finish();
	}

	private void Finish ()
	{
        _done = true;
	}
}
