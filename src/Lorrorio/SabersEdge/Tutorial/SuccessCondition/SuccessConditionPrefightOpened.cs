/*
 * Calls Finish on the first prefight panel open message. The handler is registered on enable and
 * is removed either after that message or on disable.
 */
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionPrefightOpened : SuccessConditionBase
	{
		private void OnEnable()
		{
			Messenger.Default.Register<OnPrefightPanelOpenEvent>(this, OnPrefightOpened);
		}

		private void OnDisable()
		{
			Messenger.Default.Unregister<OnPrefightPanelOpenEvent>(this, OnPrefightOpened);
		}

		private void OnPrefightOpened(OnPrefightPanelOpenEvent evt)
		{
			Messenger.Default.Unregister<OnPrefightPanelOpenEvent>(this, OnPrefightOpened);
			Finish();
		}
	}
}
