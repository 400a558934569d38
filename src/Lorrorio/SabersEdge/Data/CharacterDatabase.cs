/*
 * Holds the character list, initializing each character once at construction, and finds characters
 * by id.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lorrorio.SabersEdge.Services;

namespace Lorrorio.SabersEdge.Data
{
	public class CharacterDatabase
	{
		private List<Character> _characters;

		public CharacterDatabase(IEnumerable<Character> characters)
		{
			_characters = characters.ToList();

			foreach(var character in _characters)
			{
				character.Initialize();
			}
		}

		public IEnumerable<Character> Characters
		{
			get { return _characters; }
		}

		public Character GetCharacterById(string id)
		{
			// Returns null when no character has the id. With duplicate ids, the first in list
			// order wins.
			return _characters.FirstOrDefault(c => c.Id == id);
		}
	}
}
