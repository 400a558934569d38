/*
 * Shows the power of the tile chain being dragged on the board. Start hooks the drag start and
 * stop events and the grid manager's connection updates, then hides itself. A drag start on a
 * usable tile shows the indicator and colours the labels by ability. Each connection update sums
 * chain lengths per character, including chains that continue across adjacent faces, converts them
 * to skill power and shows the total with a scale pulse. A drag stop hides the indicator, cancels
 * the tween and resets the scale. _shown gates UpdateValue, so updates that arrive without a valid
 * drag change nothing.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using System;
using System.Collections.Generic;
using UnityEngine;
using Color = UnityEngine.Color;

public class UIPowerIndicator : MonoBehaviour 
{
    [SerializeField]
    UILabel _powLabel;
    [SerializeField]
    UILabel _valueLabel;
    [SerializeField]
    GameObject _root;

    [SerializeField]
    Color _meleeTopGradientColor;
    [SerializeField]
    Color _meleeBottomGradientColor;
    [SerializeField]
    Color _meleeOutlineColor;

	[SerializeField]
	Color _rangedTopGradientColor;
	[SerializeField]
	Color _rangedBottomGradientColor;
	[SerializeField]
	Color _rangedOutlineColor;

	[SerializeField]
	Color _specialTopGradientColor;
	[SerializeField]
	Color _specialBottomGradientColor;
	[SerializeField]
	Color _specialOutlineColor;

	[SerializeField]
	Color _factionTopGradientColor;
	[SerializeField]
	Color _factionBottomGradientColor;
	[SerializeField]
	Color _factionOutlineColor;

	[SerializeField]
	LeanTweenType _scaleUpTweenType = LeanTweenType.easeOutExpo;
	[SerializeField]
	LeanTweenType _scaleDownTweenType = LeanTweenType.easeInExpo;
	[SerializeField]
	float _scaleUpTime = 0.1f;
	[SerializeField]
	float _scaleDownTime = 0.1f;
	[SerializeField]
	float _scaleUpSize = 1.2f;

	float _currentScale;
	bool _shown;
	int _scaleTweenId;

    void Start()
	{
		var gridManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager").GridManager;
		
		EConnectivityEvents.TileDragStartedEvent += TileDragStarted;
        EConnectivityEvents.TileDragStoppedEvent += TileDragStopped;
		gridManager.ConnectionUpdatedEvent += ConnectionUpdated;
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
		// The gameplay manager may already be gone at teardown; only then is the grid
		// unsubscription skipped.
		var gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");

		if (gameplayManager != null)
		{
			var gridManager = gameplayManager.GridManager;
	        gridManager.ConnectionUpdatedEvent -= ConnectionUpdated;
		}
		
		EConnectivityEvents.TileDragStartedEvent -= TileDragStarted;
        EConnectivityEvents.TileDragStoppedEvent -= TileDragStopped;
    }

	void TileDragStarted(SlotComponent slot)
    {
		// Empty slots, tiles with no ability, and disabled or blocked tiles leave the indicator
		// hidden and _shown false.
		if (slot.Tile == null || slot.Tile.TileType.AbilityType == AbilityType.None || slot.Tile.State == TileState.Disabled || slot.Tile.State == TileState.Blocked)
        {
            return;
        }

        _shown = true;
        gameObject.SetActive(true);

		// Ability types not listed here keep the previous colours.
		switch (slot.Tile.TileType.AbilityType)
		{
			case AbilityType.AttackMelee:
				SetLabelsColor(_meleeTopGradientColor, _meleeBottomGradientColor, _meleeOutlineColor);
				break;
			case AbilityType.AttackRanged:
				SetLabelsColor(_rangedTopGradientColor, _rangedBottomGradientColor, _rangedOutlineColor);
				break;
			case AbilityType.Special:
				SetLabelsColor(_specialTopGradientColor, _specialBottomGradientColor, _specialOutlineColor);
				break;
			case AbilityType.Faction:
				SetLabelsColor(_factionTopGradientColor, _factionBottomGradientColor, _factionOutlineColor);
				break;
		}
    }

	void SetLabelsColor(Color top, Color bottom, Color outline)
	{
		_powLabel.gradientTop = top;
		_powLabel.gradientBottom = bottom;
		_powLabel.effectColor = outline;
		_valueLabel.gradientTop = top;
		_valueLabel.gradientBottom = bottom;
		_valueLabel.effectColor = outline;
	}

    public void TileDragStopped(SlotComponent slot)
    {
        _shown = false;
        gameObject.SetActive(false);

        // The tween is cancelled before the scale reset so a running tween cannot overwrite it.
        LeanTween.cancel(_root);
        _root.transform.localScale = new Vector3(1, 1, 1);
    }

    public void ConnectionUpdated(List<SlotComponent> slots)
    {
		// An empty list changes nothing, and the label keeps its last number.
		if (slots.Count > 0)
		{
			var percentByChar = new Dictionary<CharacterComponent, int>();

			// Edge slot
			var edgeSlot = slots[slots.Count - 1];
			var currentSlot = edgeSlot;
			// The last slot counts as the edge; its face's character is credited with the whole
			// chain, so a 4-slot chain gives that character 4.
			percentByChar.Add(currentSlot.Face.CharacterComponent, slots.Count);

			var gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");

			var connectedSlots = new List<Tuple<SlotComponent, SlotComponent>>();

			if( gameplayManager.GridManager.GridComponent.ConnectivityController.IsConnectivityValid())
			{
				// From edge, find inter-face connections
				while (currentSlot != null &&
					   !currentSlot.IsEmpty &&
					   currentSlot.Tile.IsEdgeGrouping)
				{
					// Column 0 links to the left face and any other column to the right,
					// continuing at the opposite column of the neighbour face on the same row; X =
					// 0 maps to GRID_SIZE - 1.
					var faceSide = currentSlot.Index.X == 0 ? BoardDirection.EBoardDirection.LEFT : BoardDirection.EBoardDirection.RIGHT;
					var newFaceContacted = gameplayManager.GridManager.GridComponent.GetAdjacentFace(currentSlot.Face, faceSide);
					var newSlotX = currentSlot.Index.X == 0 ? GameplayConfig.GRID_SIZE - 1 : 0;
					var newSlot = newFaceContacted.GetSlotAt(newSlotX, currentSlot.Index.Y);

					connectedSlots.Clear();
					int currentWinnerIndex;
					newSlot.Face.AllLinkedSlotsBreadthFirst(newSlot, newSlot.Tile.TileType, currentSlot.Face, connectedSlots, out currentWinnerIndex);

					// One or no linked slot on the new face ends the walk.
					if (connectedSlots.Count <= 1)
						break;
					
					// The same character can be reached more than once, and counts are added
					// together: 4 and then 3 give 7.
					if (percentByChar.ContainsKey(newSlot.Face.CharacterComponent))
						percentByChar[newSlot.Face.CharacterComponent] += connectedSlots.Count;
					else
						percentByChar.Add(newSlot.Face.CharacterComponent, connectedSlots.Count);

					// The walk continues from the second element of the winning pair, or of the
					// last pair when there is no winner (-1). It stops at a null slot, an empty
					// slot or a tile without edge grouping.
					currentSlot = currentWinnerIndex != -1 ? connectedSlots[currentWinnerIndex].Item2 : connectedSlots[connectedSlots.Count - 1].Item2;
				}
			}

			for (int i = 0; i < gameplayManager.GridManager.GridComponent.Faces.Length; i++)
			{
				// Tracking is reset on every face after the walk, including when the walk was
				// skipped.
				gameplayManager.GridManager.GridComponent.Faces[i].ResetTracking();
			}

			int totalValue = 0;
			foreach (var item in percentByChar)
			{
				var character = item.Key;

                	// Each character's total goes through GetSkillPower with the edge tile's
                	// ability. It is cast to int before summing, so any fraction is dropped per
                	// character.
                	totalValue += (int)SkillHelper.GetSkillPower(
					character,
					null,
					edgeSlot.Tile.TileType.AbilityType,
					item.Value
				);
			}

			UpdateValue(totalValue);
		}	
	}

	int GetStatForSlot(SlotComponent slot)
    {
		// Maps the tile's ability to the matching combat stat of the face's character, and returns
		// 0 for any other ability.
		var combatStats = slot.Face.CharacterComponent.Character.GetCombatStats();

        switch (slot.Tile.TileType.AbilityType)
        {
            case AbilityType.AttackMelee:
                return combatStats.Melee;
            case AbilityType.AttackRanged:
				return combatStats.Ranged;
            case AbilityType.Special:
				return combatStats.Special;
            case AbilityType.Faction:
				return combatStats.Faction;
			default:
				return 0;
        }
    }

	void UpdateValue(int power)
	{
		if (!_shown)
		{
			return;
		}

		// Cancelling first restarts the pulse from its current scale on every update.
		LeanTween.cancel(_root);

		LeanTween.scale(_root, new Vector3(_scaleUpSize, _scaleUpSize, 1), _scaleUpTime).setEase(_scaleUpTweenType).setOnComplete(OnScaleTweenCompleted);
		_valueLabel.text = power.ToString();
	}

	void OnScaleTweenCompleted()
	{
		// Shrinks the root back to scale 1 after the scale-up.
		LeanTween.scale(_root, new Vector3(1, 1, 1), _scaleDownTime).setEase(_scaleDownTweenType).setOnComplete(OnScaleTweenCompleted);
	}
}
