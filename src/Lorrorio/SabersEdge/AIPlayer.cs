/*
 * Computer opponent built on Player. It owns a squad of AI agents and a queue of reinforcements,
 * which Initialize creates along with the inventory and crew and Uninitialize drops. Initialize
 * must run before Play or any reinforcement call.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge
{
	public class AIPlayer : Player
	{
		AISquad _squad;
		List<AIReinforcement> _reinforcements;
		
		public AIPlayer(string playerName) : base(playerName) {}
		
		public List<AIReinforcement> Reinforcements { get { return _reinforcements; } set { _reinforcements = value; } }

		public AISquad Squad { get { return _squad; } }

		public void Initialize()
		{
			_squad = new AISquad();
			_reinforcements = new List<AIReinforcement>();
			_inventory = new PlayerInventory(this, null);
			_crew = new PlayerCrew(this);
		}

		public void Uninitialize()
		{
			_squad.Uninitialize();
			_squad = null;
			_reinforcements = null;
			_inventory = null;
			_crew = null;
		}

		public void Play()
		{
			_squad.Prepare();
		}

		/// <summary>
		/// Removes the first entry for that character; an unknown character is ignored.
		/// </summary>
		public void ReinforcementDismiss(Character reinforcement)
		{
			int index = _reinforcements.FindIndex(x => x.Character == reinforcement);
			if (index != -1)
			{
				_reinforcements.RemoveAt(index);
			}
		}

		/// <summary>
		/// Turns a queued reinforcement into a squad agent with its stored behavior and no
		/// modifiers or difficulty, adds it to the active crew and announces the team change; if no
		/// entry matches, it only logs an error.
		/// </summary>
		public void ReinforcementJoin(CharacterComponent reinforcementComp)
		{
			int index = _reinforcements.FindIndex(x => x.Character == reinforcementComp.Character);
			if (index != -1)
			{
				_squad.Add(new AIAgent(reinforcementComp, _reinforcements[index].Behavior, null, null));
				_reinforcements.RemoveAt(index);

				_crew.AddToActiveCrew(reinforcementComp.Character);
				Messenger.Default.Send<AIEvent>(new AIEvent(AIEventType.TeamUpdated));
			}
			else
			{
				Debug.LogError("Could not find reinforcement in AI Player's list");
			}
		}
	}
}
