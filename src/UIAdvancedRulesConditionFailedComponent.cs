/*
 * Shows an advanced fight rule's localized description and one label per failed condition,
 * evaluated against the current player's in-crew characters. Each Init destroys the labels from
 * the previous call, clones the template for each failed condition, and lays out the grid again.
 */
using UnityEngine;
using System.Collections.Generic;

using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;

public class UIAdvancedRulesConditionFailedComponent : MonoBehaviour {
	[SerializeField]
	private UILabel _descriptionLabel;
	[SerializeField]
	private UILabel _conditionLabelTemplate;
	[SerializeField]
	private UIGrid _grid;

	private List<UILabel> _failedLabels = new List<UILabel> ();

	public void Init (AdvancedFightRules advancedFightRules) {
		_descriptionLabel.text = Lorrorio.Localization.Localization.GetString (advancedFightRules.DescLocKey);

		foreach (var failedLabel in _failedLabels) {
			DestroyImmediate (failedLabel.gameObject);
		}
		_failedLabels.Clear ();
		// The template is kept hidden so it never appears as a row itself; each clone is activated
		// after it is parented to the grid.
		_conditionLabelTemplate.gameObject.SetActive (false);
		foreach (var failedDesc in advancedFightRules.GetFailedConditionDesc (DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters)) {
			var label = Instantiate (_conditionLabelTemplate) as UILabel;
			label.text = failedDesc;
			label.transform.ReParent (_grid.transform);
			label.gameObject.SetActive (true);
			_failedLabels.Add (label);
		}
		_grid.Reposition ();
	}
}
