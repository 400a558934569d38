/*
 * Writes the text given to Init into the serialized label.
 */
using UnityEngine;

public class UIAttributeBonusComponent : MonoBehaviour
{
	[SerializeField]
	private UILabel		_label;
	
	public void Init(string text)
	{
		_label.text = text;
	}
}
