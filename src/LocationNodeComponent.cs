/*
 * Each location node on the world map spawns a marker on Awake and registers itself in a static
 * lookup by LocationNodeId, leaving it on destroy. Assigning Entity drives the visuals: a
 * main-quest entity spawns a sparkwood under its anchor, a multiplayer entity spawns boats, and
 * RefreshIcon then shows the marker with a scale tween and, for main quests, a pooled quest
 * pointer. A null entity hides the pointer and the marker. The marker starts at zero scale and is
 * tweened back to its prefab scale through UpdateMarkerScale.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class LocationNodeComponent : MonoBehaviour
{
	// These aren't really used in the current map setup.
	const float kCutoffFar = 550f;
	const float kCutoffClose = 100f;

	[SerializeField]
	private Transform _markerPrefab;
	[SerializeField]
	private Transform _sparkwoodPrefab;
	[SerializeField]
	private Transform _multiplayerBoatPrefab;
	[SerializeField]
	private GameObject _sparkwoodAnchor;
	[SerializeField]
	private GameObject _multiplayerBoatAnchor;

	private Lorrorio.SabersEdge.WorldMap.LocationMarkerComponent _marker;
	public string LocationNodeId;
	WorldEntity _entity;
	UIQuestPointer _questPointer;
	Vector3 _baseMarkerScale;
	bool _closeEnoughMarker;

	Transform _sparkwood;

	Transform _multiplayerBoats;
	
	/// <summary>
	/// Shared by every node and keyed at Awake, so LocationNodeId must already be set (it is
	/// serialized) and non-null for the indexer; a second node with the same id replaces the first.
	/// </summary>
	static Dictionary<string, LocationNodeComponent> _idToComponent = new Dictionary<string, LocationNodeComponent>();
	
	public bool CanAddEntity
	{
		// True when the node is empty or holds a non-main quest, so a main-quest entity is never
		// displaced; a held entity with no QuestNavigationInfo also yields false.
		get { return _entity == null || (_entity.QuestNavigationInfo != null && _entity.QuestNavigationInfo.Data.QuestType != Lorrorio.SabersEdge.Data.QuestType.Main); }
	}
	public WorldEntity Entity
	{
		get { return _entity; }
		set
		{
			_entity = value;

			// The sparkwood and boats are each created at most once per node, because their fields
			// are checked and never cleared; later entities of the same quest type reuse them.
			if (_entity != null && _sparkwood == null && _entity.QuestNavigationInfo.Data.QuestType == Lorrorio.SabersEdge.Data.QuestType.Main)
			{
				SetSparkwoodAnchor();
			}
			else if (_entity != null && _multiplayerBoats == null && _entity.QuestNavigationInfo.Data.QuestType == Lorrorio.SabersEdge.Data.QuestType.Multiplayer)
			{
				SetMultiplayerBoat();
			}

			RefreshIcon();
		}
	}
	public bool MarkerVisible {
		get {
			// Projects the marker into screen pixels; a point outside 0..Screen.width or
			// 0..Screen.height counts as off screen.
			Vector3 screenPos = Camera.main.WorldToScreenPoint (_marker.transform.position);

			if (screenPos.x < 0 || screenPos.x > Screen.width || screenPos.y < 0 || screenPos.y > Screen.height) {
				return false;
			}
			else
			{
				return true;
			}
		}
	}

	void Awake () 
	{
		Transform marker = Instantiate( _markerPrefab ) as Transform;
		marker.parent = this.gameObject.transform;
		// The prefab scale is saved before zeroing so ScaleMarker can later grow the marker from
		// zero back to this size.
		_baseMarkerScale = marker.transform.localScale;
		marker.localScale = Vector3.zero;
		marker.localPosition = Vector3.zero;
		marker.localRotation = Quaternion.identity;

		_marker = marker.gameObject.GetComponent<Lorrorio.SabersEdge.WorldMap.LocationMarkerComponent> ();

		_idToComponent[LocationNodeId] = this;
	}

	void Start()
	{
		HidePointer();
	}
	
	void OnDestroy()
	{
		if (_idToComponent != null && _idToComponent.ContainsKey(LocationNodeId))
		{
			_idToComponent.Remove(LocationNodeId);
		}
	}

	public static LocationNodeComponent GetLocationNodeById(string id)
	{
		if (!string.IsNullOrEmpty(id) && _idToComponent.ContainsKey(id))
		{
			return _idToComponent[id];
		}
		return null;
	}

	/// <summary>
	/// Also reactivates this node's object, so calling it on a hidden node makes it visible;
	/// withEffect asks the spawned sparkwood, if it has the FX component, to play its appear
	/// effect.
	/// </summary>
	public void SetSparkwoodAnchor(bool withEffect = false) {
		_sparkwood = Instantiate(_sparkwoodPrefab) as Transform;
		_sparkwood.ReParent(_sparkwoodAnchor);
		_sparkwood.gameObject.SetActive (true);
		if (withEffect)
		{
			Lorrorio.SabersEdge.WorldMap.SparkwoodFXComponent fx = _sparkwood.GetComponent<Lorrorio.SabersEdge.WorldMap.SparkwoodFXComponent>();
			if (fx != null) {
				fx.ShowAppearEffect();
			}
		}
		this.gameObject.SetActive (true);
	}

	public void SetMultiplayerBoat() {
		_multiplayerBoats = Instantiate(_multiplayerBoatPrefab) as Transform;
		_multiplayerBoats.ReParent(_multiplayerBoatAnchor);
		_multiplayerBoats.gameObject.SetActive (true);
		this.gameObject.SetActive (true);
	}

	public void RefreshIcon()
	{
		if (_entity != null)
		{
			_marker.gameObject.SetActive(true);
			_marker.SetEntity(_entity);
			ScaleMarker(_marker, _baseMarkerScale);
			
			AddOrActivatePointer();
		}
		else
		{
			HidePointer();
		}
	}

	void AddOrActivatePointer()
	{
        if (_entity == null) { return; }

		// Only main quests get a pointer; it is spawned once from the WorldUI pool under the
		// QuestPointer_Root object, given this node as its Node, and afterwards just reactivated.
		if( _entity.QuestNavigationInfo.Data.QuestType == Lorrorio.SabersEdge.Data.QuestType.Main )
		{
			if( _questPointer == null )
			{
				Transform t = PoolManager.Pools[Pools.WorldUI].Spawn("Prefab_QuestPointer");
				t.ReParent(RegisterComponent.GetGameObject("QuestPointer_Root").transform);
				_questPointer = t.GetComponent<UIQuestPointer>();
				_questPointer.Node = this;
			}
			_questPointer.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Hides the marker as well as the pointer, which is why Start calls it to keep an empty node
	/// hidden.
	/// </summary>
	public void HidePointer()
	{
		if( _questPointer != null )
		{
			_questPointer.gameObject.SetActive(false);
		}
		_marker.gameObject.SetActive(false);
	}

	bool IsCloseEnough()
	{
		Vector3 p1 = Camera.main.transform.position;
		Vector3 p2 = this.transform.position;
		
		float dist = Vector3.Distance(p1, p2);
		// Both bounds are exclusive: a camera 100 or 550 units away returns false, 300 units
		// returns true.
		return (dist < kCutoffFar) && (dist > kCutoffClose);
	}

	void ScaleMarker(Lorrorio.SabersEdge.WorldMap.LocationMarkerComponent scaleTarget, Vector3 finalScale) {
		LeanTween.cancel(scaleTarget.gameObject);
		// Growing uses easeOutBack so the marker overshoots slightly, shrinking to zero uses
		// easeOutQuad; either runs over 0.5 seconds from the marker's current local scale.
		LeanTweenType easeType = (finalScale == Vector3.zero) ? LeanTweenType.easeOutQuad : LeanTweenType.easeOutBack;
		LeanTween.value (this.gameObject, UpdateMarkerScale, scaleTarget.transform.localScale, finalScale, 0.5f).setEase (easeType);
	}

	void UpdateMarkerScale(Vector3 scale)
	{
		_marker.UpdateBaseScale (scale);
	}
}
