/*
 * Groups tutorial actions, each of which changes one combat setting when its object is enabled.
 * The settings are AI skill focus, the speed-up button, player targeting, tile and camera
 * tooltips, forced targets for either side, forced ability types and forced combos. Most of them
 * look up the GameplayManager registered as "GameplayManager" and write a flag or target on its
 * stage or grid manager, so that manager must be registered when they run.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    /// <summary>
    /// Works on the AI squad held by the data manager rather than on a scene object, so it needs no
    /// gameplay manager.
    /// </summary>
    public class EnableSkillsForAi : MonoBehaviour
    {
        [SerializeField]
        private bool _enable;

        private void OnEnable()
        {
            DataManager.Instance.AIPlayer.Squad.SetFocusedAllowed( _enable );
        }
    }
    public class EnableSpeedUpButton : MonoBehaviour
    {
        [SerializeField]
        private bool _enable;

        private void OnEnable()
        {
            UISpeedUpComponent speedUp = RegisterComponent.GetComponent<UISpeedUpComponent>("SpeedUpComponent");
            speedUp.EnableButton( _enable );
        }
    }
    /// <summary>
    /// Writes the stage manager flag that controls whether the player may pick a target.
    /// </summary>
    public class EnableTargeting : MonoBehaviour
    {
        [SerializeField]
        private bool _enable;

        private void OnEnable()
        {
            GameplayManager manager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            manager.StageManager.PlayerCanSelectTarget = _enable;
        }
    }
    /// <summary>
    /// Sets tooltip activity on every tile of the current face, or on every tile of all face frames
    /// when _allFaces is set. Listed positions get the opposite state.
    /// </summary>
    public class EnableTilesTooltips : MonoBehaviour
    {
        [SerializeField]
        private List<Position> _exceptions;

        [SerializeField]
        private bool _enable;

        [SerializeField]
        private bool _allFaces;

        [System.Serializable]
        private struct Position
        {
            public int x;
            public int y;
        }

        private void OnEnable()
        {
            GameplayManager manager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            if ( _allFaces )
            {
                foreach ( GridFaceFrameComponent faceFrame in manager.GridManager.GridComponent.GridFaceFrames )
                {
                    ProcessSlots( faceFrame.Face.SlotComponents );
                }
            }
            else
            {
                ProcessSlots( manager.GridManager.GridComponent.CurrentCubeFace.Face.SlotComponents );
            }
        }

        /// <summary>
        /// Walks the jagged slot array column by column. An exception at (1,2) with enable false
        /// turns on only that tile's tooltip and turns off every other one.
        /// </summary>
        private void ProcessSlots( SlotComponent[][] slotComponents )
        {
            for ( int x = 0; x < slotComponents.Length; x++ )
            {
                for ( int y = 0; y < slotComponents[x].Length; y++ )
                {
                    if ( _exceptions.Any(p=>p.x == x && p.y == y) )
                    {
                        slotComponents[x][y].Tile.SetTooltipComponentActive( !_enable );
                    }
                    else
                    {
                        slotComponents[x][y].Tile.SetTooltipComponentActive( _enable );
                    }
                }
            }
        }
    }
    public class EnableTooltipsInGame : MonoBehaviour
    {
        [SerializeField]
        private bool _enable;

        [SerializeField]
        private bool _ui;
        [SerializeField]
        private bool _grid;
        [SerializeField]
        private bool _stage;

        private void OnEnable()
        {
            if ( _grid )
            {
                SetCameraTooltipsEnabled( "MainCamera", _enable );
            }
            if ( _stage )
            {
                SetCameraTooltipsEnabled( "Stage_Camera", _enable );
            }
            if ( _ui )
            {
                SetCameraTooltipsEnabled( "UI_Camera", _enable );
            }
        }

        /// <summary>
        /// A missing camera or recognizer is skipped, so a tag that is absent from the scene
        /// changes nothing.
        /// </summary>
        private void SetCameraTooltipsEnabled( string cameraTag, bool enabled )
        {
            GameObject mainCamera = GameObject.FindGameObjectWithTag( cameraTag );
            if ( mainCamera != null )
            {
                TooltipGestureRecognizerComponent component = mainCamera.GetComponent<TooltipGestureRecognizerComponent>();
                if ( component != null )
                {
                    component.enabled = enabled;
                }
            }
        }
    }
    /// <summary>
    /// The AI's target is searched for among the player characters by character id; if no id
    /// matches, the current target is kept.
    /// </summary>
    public class ForceAITarget : MonoBehaviour
    {
        [SerializeField]
        private string _characterId;

        private void OnEnable()
        {
            GameplayManager manager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            CharacterComponent character = manager.StageManager.PlayerManager.PlayerCharacters.FirstOrDefault(c => c.Character.Id == _characterId);
            if ( character != null )
            {
                manager.StageManager.CommandManager.TargetController.EnemyTarget = character;
            }
        }
    }
    /// <summary>
    /// Picks a character by its position in the player list or the enemy list and sets or clears
    /// its forced ability type. An index past the end of the list does nothing; with three enemies,
    /// index 3 selects nobody.
    /// </summary>
    public class ForceAbilityType : MonoBehaviour
    {
        [SerializeField]
        private bool _forced;

        [SerializeField]
        private AbilityType _abilityType;

        [SerializeField]
        private int _index;
        [SerializeField]
        private bool _player;

        private void OnEnable()
        {
            GameplayManager manager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");

            CharacterComponent character = null;
            if ( _player )
            {
                if ( manager.StageManager.PlayerManager.PlayerCharacters.Count() > _index )
                {
                    character = manager.StageManager.PlayerManager.PlayerCharacters.ToList()[_index];
                }
            }
            else
            {
                if ( manager.StageManager.PlayerManager.EnemyCharacters.Count() > _index )
                {
                    character = manager.StageManager.PlayerManager.EnemyCharacters.ToList()[_index];
                }
            }
            if ( character != null )
            {
                character.BuffModifiers.SetForceAbilityType( _forced, _abilityType );
            }
        }
    }
    public class ForceCombo : MonoBehaviour
    {
        [SerializeField]
        private bool _forceCombo;

        private void OnEnable()
        {
            GameplayManager manager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            manager.GridManager.ForceCombo = _forceCombo;
        }
    }
    /// <summary>
    /// The player's target is looked up among the enemy characters by id; an unknown id leaves the
    /// target unchanged.
    /// </summary>
    public class ForcePlayerTarget : MonoBehaviour
    {
        [SerializeField]
        private string _characterId;

        private void OnEnable()
        {
            GameplayManager manager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            CharacterComponent character = manager.StageManager.PlayerManager.EnemyCharacters.FirstOrDefault(c => c.Character.Id == _characterId);
            if ( character != null )
            {
                manager.StageManager.CommandManager.TargetController.PlayerTarget = character;
            }
        }
    }
}
