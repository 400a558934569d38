/*
 * Drives a world-map quest marker. SetEntity reads the entity's quest type, which picks the icon
 * sprite, the matching effect object and a label. Locked content shows either the required rank
 * or, for time-limited quests not yet active, a countdown. A coroutine task refreshes that
 * countdown every five seconds and reruns the setup once the quest activates. The setup also
 * reruns whenever a player profile arrives, since unlock flags come from the current player's
 * progression. Each frame the marker scales with its distance from the main camera.
 */
using System;
using System.Collections;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.DeprecatedData;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

namespace Lorrorio.SabersEdge.WorldMap
{
	public class LocationMarkerComponent : MonoBehaviour
	{
		[SerializeField]
		private ResourceNameDefinition _mainQuestIcon;

		[SerializeField]
		private ResourceNameDefinition _sideQuestIcon;

		[SerializeField]
		private ResourceNameDefinition _dailyQuestIcon;

		[SerializeField]
		private ResourceNameDefinition _randomEncounterIcon;

		[SerializeField]
		private ResourceNameDefinition _multiplayerIcon;

		[SerializeField]
		private UISprite _icon;

		[SerializeField]
		private ParticleSystem _mainQuestFX;

		[SerializeField]
		private ParticleSystem _sideQuestFX;

		[SerializeField]
		private ParticleSystem _dailyQuestFX;

		[SerializeField]
		private ParticleSystem _randomFX;

		[SerializeField]
		private ParticleSystem _multiplayerFX;

		[SerializeField]
		private Animation _anim;

		/// <summary>
		/// Tint applied to the icon whenever a locked label is shown; SetLabel restores full white.
		/// </summary>
		public Color32 _lockedColorIcon = new Color32(100, 100, 100, byte.MaxValue);

		private Camera _cam;

		[SerializeField]
		private UILabel _label;

		[SerializeField]
		private UILabel _lockedLabel;

		[SerializeField]
		public float _objectScale = 1f;

		/// <summary>
		/// Stays zero until UpdateBaseScale is called, and Update multiplies it in, so the marker
		/// has zero scale until then.
		/// </summary>
		private Vector3 _baseScale;

		private WorldEntity _entity;

		private Task _activationCheckTask;

		private void Start()
		{
			_cam = Camera.main;
			// Registration is undone in OnDestroy; profile events that arrive before SetEntity are
			// ignored.
			Messenger.Default.Register<OnPlayerProfileReceivedEvent>(this, OnPlayerProfileReceived);
		}

		private void OnDestroy()
		{
			if (_activationCheckTask != null)
			{
				_activationCheckTask.Stop();
			}
			Messenger.Default.Unregister<OnPlayerProfileReceivedEvent>(this, OnPlayerProfileReceived);
		}

		private void OnPlayerProfileReceived(OnPlayerProfileReceivedEvent playerProfileEvent)
		{
			if (_entity != null)
			{
				SetQuestType(_entity.QuestNavigationInfo.Data.QuestType);
			}
		}

		public void SetEntity(WorldEntity entity)
		{
			_entity = entity;
			SetQuestType(_entity.QuestNavigationInfo.Data.QuestType);
		}

		private void SetQuestType(QuestType type)
		{
			_mainQuestFX.gameObject.SetActive(type == QuestType.Main);
			_sideQuestFX.gameObject.SetActive(type == QuestType.Side);
			_dailyQuestFX.gameObject.SetActive(type == QuestType.Daily);
			_randomFX.gameObject.SetActive(type == QuestType.Random);
			_multiplayerFX.gameObject.SetActive(type == QuestType.Multiplayer);
			// Both labels are hidden first, so only the one chosen below ends up visible.
			_label.gameObject.SetActive(false);
			_lockedLabel.gameObject.SetActive(false);
			switch (type)
			{
			case QuestType.Main:
				_icon.spriteName = _mainQuestIcon.name;
				SetLabel("UI_Marker_Main");
				break;
			case QuestType.Side:
				_icon.spriteName = _sideQuestIcon.name;
				// Only main-quest markers keep their Animation component; every other listed type
				// destroys it.
				UnityEngine.Object.Destroy(_anim);
				if (DataManager.Instance.CurrentPlayer.Progression.SideQuestUnlocked)
				{
					SetTimeLimitedQuestLabel("UI_Marker_Side");
				}
				else
				{
					SetLockedLabel(DataManager.Instance.GameConfiguration.UnlockConfiguration.SideQuestRank);
				}
				break;
			case QuestType.Daily:
				_icon.spriteName = _dailyQuestIcon.name;
				UnityEngine.Object.Destroy(_anim);
				if (DataManager.Instance.CurrentPlayer.Progression.DailyQuestUnlocked)
				{
					SetTimeLimitedQuestLabel("UI_Marker_Daily");
				}
				else
				{
					SetLockedLabel(DataManager.Instance.GameConfiguration.UnlockConfiguration.DailyQuestRank);
				}
				break;
			case QuestType.Random:
				_icon.spriteName = _randomEncounterIcon.name;
				UnityEngine.Object.Destroy(_anim);
				if (DataManager.Instance.CurrentPlayer.Progression.RandomEncountersUnlocked)
				{
					SetLabel("UI_Marker_Random");
				}
				else
				{
					SetLockedLabel(DataManager.Instance.GameConfiguration.UnlockConfiguration.RandomEncounterRank);
				}
				break;
			case QuestType.Multiplayer:
				_icon.spriteName = _multiplayerIcon.name;
				UnityEngine.Object.Destroy(_anim);
				if (DataManager.Instance.CurrentPlayer.Progression.MultiplayerUnlocked)
				{
					SetTimeLimitedQuestLabel("UI_Marker_Multiplayer");
				}
				else
				{
					SetLockedLabel(DataManager.Instance.GameConfiguration.UnlockConfiguration.MultiplayerRank);
				}
				break;
			}
		}

		private void SetTimeLimitedQuestLabel(string locKey)
		{
			// Active quests get the normal label. Inactive ones show the time to activation and
			// start a fresh check, stopping any earlier one so only one poll runs.
			if (_entity.QuestNavigationInfo.IsActive)
			{
				SetLabel(locKey);
				return;
			}
			SetLockedLabel(_entity.QuestNavigationInfo.TimeToActivation);
			if (_activationCheckTask != null)
			{
				_activationCheckTask.Stop();
			}
			_activationCheckTask = new Task(StartActivationCheck());
		}

		private void SetLabel(string locKey)
		{
			_label.text = Localization.Localization.GetString(locKey);
			_icon.color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
			_label.gameObject.SetActive(true);
		}

		/// <summary>
		/// The localized text is a format string that receives the rank as its argument.
		/// </summary>
		private void SetLockedLabel(int unlockLevel)
		{
			_lockedLabel.text = string.Format(Localization.Localization.GetString("UI_RankRequired"), unlockLevel);
			_icon.color = _lockedColorIcon;
			_lockedLabel.gameObject.SetActive(true);
		}

		private void SetLockedLabel(TimeSpan timer)
		{
			_lockedLabel.text = TimeUtil.GetTimerLocalized(timer);
			_icon.color = _lockedColorIcon;
			_lockedLabel.gameObject.SetActive(true);
		}

		public void Update()
		{
			// Scale grows linearly with camera distance to keep a roughly steady on-screen size;
			// base 0.01, distance 300 and _objectScale 1 give 3.
			float distance = Vector3.Distance(_cam.transform.position, base.transform.position);
			base.transform.localScale = _baseScale * distance * _objectScale;
		}

		private IEnumerator StartActivationCheck()
		{
			// Updates the countdown after each 5-second wait; once active, it reruns SetQuestType,
			// which shows the normal label.
			while (!_entity.QuestNavigationInfo.IsActive)
			{
				yield return new WaitForSeconds(5f);
				SetLockedLabel(_entity.QuestNavigationInfo.TimeToActivation);
			}
			SetQuestType(_entity.QuestNavigationInfo.Data.QuestType);
		}

		public void UpdateBaseScale(Vector3 scale)
		{
			_baseScale = scale;
		}

		/// <summary>
		/// Clicks without an entity are ignored; otherwise a sound event is sent before the entity
		/// handles the click.
		/// </summary>
		public void OnClick()
		{
			if (_entity != null)
			{
				SFXEvent sFXEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Swoosh");
				sFXEvent.SendSFXEvent();
				_entity.OnEntityClicked();
			}
		}
	}
}
