/*
 * Picks up to the configured number of a quest's encounters, in shuffled order, as random
 * encounters and stamps each one with the player's rank and QuestType.Random. While random
 * encounters are locked, it returns an empty list.
 */
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using System.Collections.Generic;

public static class RandomEncounterManager
{
	public static List<Encounter> LoadRandomEncountersForRegion(Quest quest, RegionType region)
	{
		List<Encounter> randomEncounters = new List<Encounter>();

		List<Encounter> encounters = quest.Encounters;
		// The shuffle runs on quest.Encounters itself, and it runs before the unlock check.
		encounters.Shuffle();

		Player player = DataManager.Instance.CurrentPlayer;

		if (!player.Progression.RandomEncountersUnlocked)
			return randomEncounters;

		RandomEncounterConfiguration config = DataManager.Instance.GameConfiguration.RandomEncounterConfiguration;

		int quantity = config.RandomEncounterQuantity;

		for (int i = 0; i < quantity; ++i)
		{
			// Caps the count at the list size; for example, a quantity of 5 with 3 encounters
			// returns all 3.
			if (i >= encounters.Count)
				break;
			
			Encounter encounter = encounters[i];
			encounter.LevelRating = player.Progression.Rank;
			encounter.Type = QuestType.Random;
			randomEncounters.Add(encounter);
		}

		return randomEncounters;
	}
}
