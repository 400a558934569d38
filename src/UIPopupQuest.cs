/*
 * Shows an encounter's start, end or battle dialogue one frame at a time in a popup with a
 * portrait on one side. ShowDialog picks the dialogue list, builds a DialogueSequence and shows
 * the first frame. Each OnNext plays a page sound, reports the frame just left if its tracking id
 * contains "main", and shows the next frame on the left or right side. When the sequence runs out,
 * or the chosen list is null or empty, Hide releases the sequence and OnDialogOver fires.
 */
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using System;
using UnityEngine;

public class UIPopupQuest : MonoBehaviour
{
	[SerializeField]
	private GameObject _leftRoot;

	[SerializeField]
	private GameObject _rightRoot;

	[SerializeField]
	private UITexture _leftPortrait;

	[SerializeField]
	private UITexture _rightPortrait;

	[SerializeField]
	private UILabel _leftName;

	[SerializeField]
	private UILabel _rightName;

	[SerializeField]
	private UILabel _leftText;

	[SerializeField]
	private UILabel _rightText;

    public bool isOpen;

    /// <summary>
    /// Starts as an empty delegate, so Invoke works even with no subscribers.
    /// </summary>
    public event Action OnDialogOver = delegate{ };

	DialogueSequence _dialogueSequence;

	void Start()
	{
		Hide();
	}

	public void OnNext()
	{
		SFXEvent soundEvent = new SFXEvent(SFXEventType.SFXNormalSound, AudioSFXConstants.PAGE_NEXT_01);
		soundEvent.SendSFXEvent();
		
		// Read before NextFrame, so tracking refers to the frame the player is leaving; the null
		// check covers the case where there is none.
		DialogueFrame previousFrame = _dialogueSequence.PreviousFrame;
		
		// The match ignores case, so any tracking id containing "main" in any casing is reported.
		if (previousFrame != null && previousFrame.TrackingId.ToLower().Contains("main")) {
			DataTracker.Instance.OnStoryStep (previousFrame.TrackingId);
		}
		
		DialogueFrame frame = _dialogueSequence.NextFrame;
		if(frame == null)
		{
			Hide();
			OnDialogOver.Invoke();
		}
		else
		{
			// Only one side root is active per frame, and every side other than Right uses the
			// left widgets.
			if(frame.Side == DialogueSide.Right)
			{
				_leftRoot.SetActive(false);
	            _rightRoot.SetActive(true);
	           
				_rightPortrait.mainTexture = frame.CharacterImage;
                _rightPortrait.MakePixelPerfect();
                _rightName.text = frame.CharacterName;
				_rightText.text = frame.Text;
			}
			else
			{
				_leftRoot.SetActive(true);
	            _rightRoot.SetActive(false);
	            
				_leftPortrait.mainTexture = frame.CharacterImage;
                _leftPortrait.MakePixelPerfect();
                _leftName.text = frame.CharacterName;
				_leftText.text = frame.Text;
			}
		}
	}

	public void ShowDialog(Encounter encounter, DialogueType type)
	{
        isOpen = true;

		// A DialogueType not listed below leaves dial null, which ends the dialogue at once.
		System.Collections.Generic.List<DialogueElement> dial = null;
		if (type == DialogueType.Start)
		{
			dial = encounter.Dialogue.StartDialogue;
		} else if (type == DialogueType.End) {
			dial = encounter.Dialogue.EndDialogue;
		} else if (type == DialogueType.Battle) {
			dial = encounter.Dialogue.BattleDialogue;
		}    
        
		if (dial != null && dial.Count > 0)
		{
			SFXEvent soundEvent = new SFXEvent(SFXEventType.SFXNormalSound, AudioSFXConstants.PAGE_NEXT_02);
			soundEvent.SendSFXEvent();
			
    		_dialogueSequence = new DialogueSequence(dial, encounter.Name, type);
    		this.gameObject.SetActive(true);
    		// Shows the first frame. PAGE_NEXT_02 has just played and OnNext also sends
    		// PAGE_NEXT_01, so both sounds are sent on opening.
    		OnNext ();
    	}
		else
		{
			Hide();
			OnDialogOver.Invoke();
		}
	}

	/// <summary>
	/// Works when no sequence exists: it still clears isOpen and deactivates the object.
	/// </summary>
	public void Hide()
	{
		if (_dialogueSequence != null)
		{
			_dialogueSequence.Uninitialize();
			_dialogueSequence = null;
		}
        isOpen = false;
        this.gameObject.SetActive(false);
	}
}
