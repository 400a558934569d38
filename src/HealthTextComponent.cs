/*
 * Renders one floating combat number and its extra tags. Show places the text over a world anchor,
 * fills and shows only the relevant labels and colours them by result type. It then starts two
 * tweens: a fade-in that chains into a fade-out, and a rise lasting both fades together. When the
 * rise completes it sets the finished flag that the owner polls. OnSpawned resets the alpha and
 * the flag so a pooled instance can be reused.
 */
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Skills;
using UnityEngine;

public class HealthTextComponent : MonoBehaviour
{
	public enum TextType { Damage, Healing, Defense }

	[Header("Text Gradient Colors")]
	[SerializeField] private Color _damageTopGradient;
	[SerializeField] private Color _damageBottomGradient;
	[SerializeField] private Color _damageEffectColor;
	[SerializeField] private Color _healingTopGradient;
	[SerializeField] private Color _healingBottomGradient;
	[SerializeField] private Color _healingEffectColor;
	[SerializeField] private Color _defenseTopGradient;
	[SerializeField] private Color _defenseBottomGradient;
	[SerializeField] private Color _defenseEffectColor;
	[SerializeField] private Color _fumbledTopGradient;
	[SerializeField] private Color _fumbledBottomGradient;
	[SerializeField] private Color _fumbledEffectColor;

	[Header("Animation Parameters")]
	[SerializeField] private float _fadeInTime;
	[SerializeField] private LeanTweenType _fadeInTweenType;
	[SerializeField] private float _fadeOutTime;
	[SerializeField] private LeanTweenType _fadeOutTweenType;
	[SerializeField] private float _verticalMovement;
	[SerializeField] private LeanTweenType _verticalMovementTweenType;
	[SerializeField] private float _delayBetweenTexts;
	[SerializeField] private float _initialVerticalPosition;

	[Header("Labels and GameObjects")]
	[SerializeField]
	private UILabel _label;
	[SerializeField] private Transform _root;
	[SerializeField] private UILabel _criticalLabel;
	[SerializeField] private UILabel _factionLabel;
	[SerializeField] private UISprite _factionFlag;
	[SerializeField] private UILabel _resistedLabel;
	[SerializeField] private UILabel _traitDamagePlayerLabel;
	[SerializeField] private UILabel _traitDamageEnemyLabel;

	/// <summary>
	/// The floating text queue reads this as the wait before showing the next text.
	/// </summary>
	public float DelayBetweenText { get { return _delayBetweenTexts; } }

	#region Variables

	private bool _finished = false;

	private Vector3 _forward = Vector3.forward;
	private Vector3 _up = Vector3.up;
	private CameraManager _cameraManager;

	#endregion
	public void OnSpawned()
	{
		// Starts invisible so nothing shows before the fade-in; _finished is cleared so the owner
		// does not despawn a reused instance at once.
		_label.alpha = 0;
		_finished = false;
		_cameraManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager").CameraManager;
	}
	public void Show(ActionInfos info, Transform positionAnchor)
	{
		// Placed first because the tweens read transform.localPosition.y, so the rise starts from
		// the anchored height.
		SetInitialPosition(positionAnchor);

		// Positive amounts get an explicit plus, so 25 shows "+25"; negative amounts keep their
		// own sign, such as "-12"; zero hides the label.
		_label.text = (info.Amount > 0 ? "+" : string.Empty) + info.Amount;
		_label.gameObject.SetActive(info.Amount != 0);
		_criticalLabel.gameObject.SetActive(info.IsCritical || info.IsFumbled);
		_factionLabel.gameObject.SetActive(info.IsFactionIncreased || info.IsFactionDecreased || info.IsFactionParty);
		_factionFlag.gameObject.SetActive(info.IsFactionDecreased || info.IsFactionIncreased || info.IsFactionParty);
		_resistedLabel.gameObject.SetActive(info.IsResisted);
		_traitDamagePlayerLabel.gameObject.SetActive(!string.IsNullOrEmpty(info.TraitNamePlayer));
		_traitDamageEnemyLabel.gameObject.SetActive(!string.IsNullOrEmpty(info.TraitNameEnemy));

		// Critical takes precedence for the tag text, while fumbled takes precedence for the
		// colours below.
		if (info.IsCritical)
		{
			_criticalLabel.text = string.Format(Localization.GetString("UI_Damage_Critical"), DataManager.Instance.GameConfiguration.CommandConfiguration.CriticalHitModifier);
		}
		else if (info.IsFumbled)
		{
			_criticalLabel.text = string.Format(Localization.GetString("UI_Damage_Fumbled"), DataManager.Instance.GameConfiguration.CommandConfiguration.FumbleHitModifier);
		}

		// When both apply, the party modifier replaces the faction modifier.
		if (info.IsFactionParty)
		{
			_factionLabel.text = string.Format(Localization.GetString("UI_Damage_Party"), info.FactionPartyDamageModifier);
		}
		else
		{
			_factionLabel.text = string.Format(Localization.GetString("UI_Damage_Faction"), info.FactionDamageModifier);
		}

		// "-" is used as the sprite name when no faction is set.
		_factionFlag.spriteName = info.Faction == null ? "-" : info.Faction.SmallIconName;
		_resistedLabel.text = string.Format(Localization.GetString("UI_Damage_Resisted"), info.ResistedBuffName);
		_traitDamagePlayerLabel.text = string.Format(Localization.GetString("UI_Damage_Trait_Player"), info.TraitNamePlayer);
		_traitDamageEnemyLabel.text = string.Format(Localization.GetString("UI_Damage_Trait_Enemy"), info.TraitNameEnemy);

		if (info.IsFumbled)
		{
			_label.gradientTop = _fumbledTopGradient;
			_label.gradientBottom = _fumbledBottomGradient;
			_label.effectColor = _fumbledEffectColor;

			_criticalLabel.gradientTop = _fumbledTopGradient;
			_criticalLabel.gradientBottom = _fumbledBottomGradient;
			_criticalLabel.effectColor = _fumbledEffectColor;
		}
		else
		{
			// Healing and defense recolour only the amount; outside the fumbled case the critical
			// tag always keeps the damage colours.
			switch (info.TextType)
			{
				case TextType.Damage:
					_label.gradientTop = _damageTopGradient;
					_label.gradientBottom = _damageBottomGradient;
					_label.effectColor = _damageEffectColor;

					_criticalLabel.gradientTop = _damageTopGradient;
					_criticalLabel.gradientBottom = _damageBottomGradient;
					_criticalLabel.effectColor = _damageEffectColor;
					break;
				case TextType.Healing:
					_label.gradientTop = _healingTopGradient;
					_label.gradientBottom = _healingBottomGradient;
					_label.effectColor = _healingEffectColor;


					_criticalLabel.gradientTop = _damageTopGradient;
					_criticalLabel.gradientBottom = _damageBottomGradient;
					_criticalLabel.effectColor = _damageEffectColor;

					break;
				case TextType.Defense:
					_label.gradientTop = _defenseTopGradient;
					_label.gradientBottom = _defenseBottomGradient;
					_label.effectColor = _defenseEffectColor;

					_criticalLabel.gradientTop = _damageTopGradient;
					_criticalLabel.gradientBottom = _damageBottomGradient;
					_criticalLabel.effectColor = _damageEffectColor;

					break;
			}
		}

		// The rise lasts the fade-in plus the fade-out: with 0.2 and 0.8 seconds and a movement of
		// 50, the text climbs 50 units over 1 second, is fully opaque at 0.2 seconds, and is
		// flagged finished when the climb ends.
		LeanTween.value(gameObject, UpdateAlpha, 0, 1, _fadeInTime).setEase(_fadeInTweenType).setOnComplete(OnFadeComplete);
		LeanTween.value(gameObject, UpdatePosition, transform.localPosition.y, transform.localPosition.y + _verticalMovement, _fadeInTime + _fadeOutTime).setEase(_verticalMovementTweenType).setOnComplete(OnComplete);
	}

	private void SetInitialPosition(Transform anchor)
	{
		Camera uiCamera = RegisterComponent.GetComponent<Camera>("UICamera");
		// If either the UI camera or the anchor is missing, the text keeps its current local
		// position.
		if (uiCamera != null && anchor != null)
		{
			Camera gameUICamera = RegisterComponent.GetComponent<Camera>("GameUICamera");
			float height = RegisterComponent.GetComponent<UIRoot>("UI").manualHeight;
			float ratio = uiCamera.aspect;
			// Width is truncated to a whole number.
			int width = (int)(ratio * height);

			Vector3 position = anchor.position;
			position.y += _initialVerticalPosition;

			// Goes from world to screen through the game UI camera, then from screen to viewport
			// through the UI camera.
			Vector3 uiPosition = gameUICamera.WorldToScreenPoint(position);
			uiPosition = uiCamera.ScreenToViewportPoint(uiPosition);
			// Maps the viewport point to coordinates centred on the UI root: with height 720 and
			// aspect 16:9 the width is 1280, so viewport (0.75, 0.5) becomes (320, 0).
			uiPosition = new Vector3(uiPosition.x * width - width / 2f, uiPosition.y * height - height / 2, 0);

			transform.localPosition = uiPosition;
		}
	}

	private void UpdateAlpha(float a)
	{
		_label.alpha = a;
	}

	private void UpdatePosition(float p)
	{
		Vector3 position = transform.localPosition;
		position.y = p;
		transform.localPosition = position;
	}

	private void OnFadeComplete()
	{
		// Starts only after the fade-in completes, so the alpha goes from 0 to 1 and back to 0.
		LeanTween.value(gameObject, UpdateAlpha, 1, 0, _fadeOutTime).setEase(_fadeOutTweenType);
	}

	private void OnComplete()
	{
		// Set by the rise tween, not by the fade; FloatingTextComponent despawns the instance once
		// this is true.
		_finished = true;
	}

	public bool IsFinished()
	{
		return _finished;
	}
}
