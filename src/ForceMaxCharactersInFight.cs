/*
 * When enabled, either forces the encounter configuration's maximum number of characters per fight
 * to the configured value or, if reset is set, clears that forced maximum.
 */
using UnityEngine;

public class ForceMaxCharactersInFight : MonoBehaviour
{
    [SerializeField]
    private bool _reset;

    [SerializeField]
    private int _maxCharactersInFight;

    private void OnEnable()
    {
        if ( !_reset )
        {
            DataManager.Instance.GameConfiguration.EncounterConfiguration.SetForcedMaxCharactersInFight( _maxCharactersInFight );
        }
        else
        {
            DataManager.Instance.GameConfiguration.EncounterConfiguration.ResetForceMaxCharacters();
        }
        // The pre-fight panel may not be registered; when it is, its encounter info is refreshed
        // so it reflects the new limit.
        UIPrefightScreenComponent view = RegisterComponent.GetComponent<UIPrefightScreenComponent>( "Prefab_PreFightPanel" );
        if ( view != null )
        {
            view.UpdateEncounterInfos();
        }
    }
}
