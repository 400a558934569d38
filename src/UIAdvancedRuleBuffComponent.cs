/*
 * Shows one buff: Init has AttributeSpawner build an attribute view for the buff from the prefab
 * and parents it under the anchor.
 */
using UnityEngine;

public class UIAdvancedRuleBuffComponent : MonoBehaviour {
	[SerializeField]
	private Transform _anchor;
	[SerializeField]
	private UICharacterAttributeComponent _characterAttributePrefab;

	private UICharacterAttributeComponent _characterAttribute;

	public void Init (Buff buff) {
		_characterAttribute = AttributeSpawner.SpawnBuffAttribute (buff, _characterAttributePrefab);
		_characterAttribute.transform.ReParent (_anchor);
	}
}
