/*
 * When enabled, fetches the configured character from the current player's crew, adds it to the
 * active crew, and records its tracked position under the configured quest type.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class ForceActiveCharacter : MonoBehaviour
{
    [SerializeField]
    private string _characterId;
    [SerializeField]
    private QuestType _type;

    private void OnEnable()
    {
        Character character = DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(_characterId, false);
        DataManager.Instance.CurrentPlayer.Crew.AddToActiveCrew(character);
        DataManager.Instance.CurrentPlayer.Tracking.AddCharacterPosition(character, _type);
    }
}
