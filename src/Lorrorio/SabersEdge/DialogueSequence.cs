/*
 * Turns dialogue elements into display frames carrying localized text, speaker name, portrait and
 * tracking id, then hands them out one at a time through a forward cursor. Portraits are loaded
 * from the texture bundle on first use and cached by character name or by the element's character
 * string, so a repeated speaker loads once. Uninitialize drops the frames and the cache and asks
 * Unity to unload unused assets.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lorrorio;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.AssetBundles;

namespace Lorrorio.SabersEdge
{
	public class DialogueFrame
	{
		public string Text;
		public Texture CharacterImage;
		public string CharacterName;
		public DialogueSide Side;
		public bool IsLastFrame;
		public string TrackingId;
	}
	
	public class DialogueSequence
	{
		int _currentFrame = 0;
		List<DialogueFrame> _frames = new List<DialogueFrame>();
		Dictionary<string, Texture> _cameos = new Dictionary<string, Texture>();
		
		public DialogueSequence(IEnumerable<DialogueElement> dialogue, string dialogueName, DialogueType type)
		{
			// Numbers frames from 1 for the tracking ids.
			int trackingFrame = 0;
			
			foreach(DialogueElement el in dialogue)
			{
				Character character = DataManager.Instance.CharacterDatabase.GetCharacterById(el.Character);
				
				string nameKey = el.CharacterAltNameLocId;
				
				if(string.IsNullOrEmpty(nameKey))
				{
					// The speaker name key falls back to the character's own key, or else to a key
					// built from the element's character string.
					nameKey = character != null ? character.Localization.Name : string.Format ("Asset_Character_{0}_loc_name", el.Character);
				}
				
				// The tracking id joins the dialogue name, the first letter of the type name and a
				// two-digit frame number. A dialogue named "intro" with a type starting with S
				// gives "intro-S03" for its third frame, and from frame 100 the number has three
				// digits.
				DialogueFrame frame = new DialogueFrame()
				{
					Text = Lorrorio.Localization.Localization.GetString(el.LocalizationKey),
					CharacterImage = character != null ? GetCharacterImage(character) : GetCharacterImage(el.Character),
					CharacterName = Lorrorio.Localization.Localization.GetString(nameKey),
					Side = el.Side,
					TrackingId = string.Format("{0}-{1}{2:00}", dialogueName, type.ToString().Substring(0, 1), ++trackingFrame)
				};
				
				_frames.Add(frame);
			}
			
			if(_frames.Count > 0)
			{
				// Only the final frame gets IsLastFrame, and an empty dialogue has none.
				_frames[_frames.Count - 1].IsLastFrame = true;
			}
		}
		
		public DialogueFrame NextFrame
		{
			get 
			{ 
				DialogueFrame ret = null;
				
				if(_currentFrame < _frames.Count)
				{
					ret = _frames[_currentFrame];
				}
				
				// The cursor advances even past the end, so after the last frame each call returns
				// null and the cursor keeps growing.
				++_currentFrame;
				
				return ret;
			}
		}
		
		public DialogueFrame PreviousFrame
		{
			get 
			{ 
				DialogueFrame ret = null;
				
				// Leaves the cursor unmoved and returns the frame NextFrame most recently handed
				// out. It returns null before the first NextFrame call, or once NextFrame has run
				// past the end.
				int previousIndex = _currentFrame - 1;
				
				if(previousIndex >= 0 && previousIndex < _frames.Count)
				{
					ret = _frames[previousIndex];
				}
				
				return ret;
			}
		
		}
		
		public void Uninitialize()
		{
			_frames.Clear();
			_cameos.Clear();
			Resources.UnloadUnusedAssets();
		}
		
		Texture GetCharacterImage(Character character)
		{
			if(!_cameos.ContainsKey(character.Name))
			{
				// A failed cast to Texture caches null, so that key is not loaded again.
				_cameos.Add(character.Name, ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, character.Skin.GachaPortrait) as Texture);
			}
			return _cameos[character.Name];
		}
		
		Texture GetCharacterImage(string path)
		{
			if(!_cameos.ContainsKey(path))
			{
				_cameos.Add(path, ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, string.Format("Tex_Dialog_Portrait_{0}", path)) as Texture);
			}
			return _cameos[path];
		}
	}
}
