/*
 * Drives login: guest and Facebook authentication both end in LoginWithPlatform, which reports
 * success at once and loads the user's data in a background coroutine. LoadUser waits for game
 * data, builds the player, marks tutorials completed when saved data shows them done, and records
 * in shared fields whether a tutorial encounter is still pending. LoadGame reads those fields, so
 * it gives the intended result only after LoadUser has finished; it then either unlocks characters
 * and starts the tutorial encounter or loads the world scene.
 */
using System;
using System.Collections;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.Facebook;
using Lorrorio.GST;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge {
    public class LoginController : ILoginController {
        /// <summary>
        /// Set only by CheckForTutoEncounter when a tutorial's encounter has no completion record;
        /// nothing here resets it.
        /// </summary>
        private bool _startTutorial;
        /// <summary>
        /// Encounter of the last pending tutorial found; when several checks in LoadUser find
        /// pending tutorials, the later call overwrites the earlier id.
        /// </summary>
        private string _tutorialEncounterId;

        #region ILoginController implementation

        void ILoginController.LoginAsGuest(Action<LoginResult> onComplete) {
            ServiceLocator.Get<IAuthenticationService>().LoginAsGuest(
                delegate(LoginData loginResult) {
                    LoginWithPlatform(Platform.Local, loginResult, onComplete);
                });
        }

        void ILoginController.LoginWithFacebook(Action<LoginResult> onComplete) {
            // An existing Facebook session skips initialization; otherwise the SDK wrapper is
            // initialized with email permission, and any non-success fails the login without
            // contacting the authentication service.
            if (FB.IsLoggedIn) {
                LoginWithFacebook(onComplete);
            }
            else {
                FacebookFacade.Initialize(FBPermissions.email, delegate(ResultStatus result, string error) {
                    if (result == ResultStatus.Success) {
                        LoginWithFacebook(onComplete);
                    }
                    else {
                        onComplete(LoginResult.Failure);
                    }
                });
            }
        }

        /// <summary>
        /// Only Success maps to a successful result; every other service value becomes Failure.
        /// </summary>
        void ILoginController.ResetAccount(Action<LoginResult> onComplete) {
            ServiceLocator.Get<IAuthenticationService>().ResetAccount(
                delegate(AuthenticationServiceResult result) {
                    if (result == AuthenticationServiceResult.Success) {
                        onComplete(LoginResult.Success);
                    }
                    else {
                        onComplete(LoginResult.Failure);
                    }
                });
        }

        void ILoginController.LoadGame() {
            if (_startTutorial) {
                UnlockCharacters();
            }
            else {
                TransitionManager.Instance.LoadScene(Scene.WorldGameScene);
            }
        }

        private void LoginWithFacebook(Action<LoginResult> onComplete) {
            ServiceLocator.Get<IAuthenticationService>().LoginWithFacebook(FB.UserId, FB.AccessToken,
                delegate(LoginData loginResult) {
                    LoginWithPlatform(Platform.Facebook, loginResult, onComplete);
                });
        }

        /// <summary>
        /// Positions are cleared first so only the characters added here are placed. The first two
        /// hard-coded characters are required; if either is missing from the crew, the method
        /// returns without starting an encounter or loading any scene. The third is optional.
        /// </summary>
        private void StartTutorialEncounter() {
            var player = DataManager.Instance.CurrentPlayer;

            player.Tracking.ClearCharacterPositions(QuestType.Main);

            var lordW = player.Crew.InCrewCharacters.FirstOrDefault(c => c.Id == "bbeb0f22-7324-4ac5-8c2c-4c41771f5949");
            var fork = player.Crew.InCrewCharacters.FirstOrDefault(c => c.Id == "61e0d655-a345-4513-bcb1-597cc71be93a");
            var jane = player.Crew.InCrewCharacters.FirstOrDefault(c => c.Id == "5678c964-f671-4cef-8bd1-53bc6583bafa");

            if (lordW == null || fork == null) {
                return;
            }

            player.Crew.AddToActiveCrew(lordW);
            player.Crew.AddToActiveCrew(fork);
            player.Tracking.AddCharacterPosition(lordW, QuestType.Main);
            player.Tracking.AddCharacterPosition(fork, QuestType.Main);

            if (jane != null) {
                player.Crew.AddToActiveCrew(jane);
                player.Tracking.AddCharacterPosition(jane, QuestType.Main);
            }

            var encounter = ServiceLocator.Get<IDataService>().Encounters.FirstOrDefault(
                e => e.Id == _tutorialEncounterId
            );

            // On success the encounter scene opens; any other result falls back to the world
            // scene.
            ServiceLocator.Get<IEncounterService>().StartEncounter(encounter, DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters, delegate(EncounterServiceResult result) {
                if (result == EncounterServiceResult.Success) {
                    TransitionManager.Instance.LoadEncounter(encounter, true);
                }
                else {
                    TransitionManager.Instance.LoadScene(Scene.WorldGameScene);
                }
            });
        }

        /// <summary>
        /// Recurses after each successful upgrade to search again for a character outside the crew
        /// with enough shards to unlock. When none is found, or an upgrade fails, the tutorial
        /// encounter starts.
        /// </summary>
        private void UnlockCharacters() {
            var charToUnlock = DataManager.Instance.CurrentPlayer.Crew.AllCharacters.FirstOrDefault(c => !c.InCrew && c.Shards >= c.CharacterUpgradeRequirements.Unlock);

            if (charToUnlock != null) {
                ServiceLocator.Get<IGameLogicService>().CharacterUpgrade(charToUnlock, delegate(GameLogicResult result) {
                    if (result == GameLogicResult.Success) {
                        UnlockCharacters();
                    }
                    else {
                        StartTutorialEncounter();
                    }
                });
            }
            else {
                StartTutorialEncounter();
            }
        }

        /// <summary>
        /// Stores the platform and server time, then starts LoadUser as a background task and
        /// reports success without waiting for it, so callers get Success before the player data is
        /// set.
        /// </summary>
        private void LoginWithPlatform(Platform platform, LoginData loginResult, Action<LoginResult> onComplete) {
            // Both Failure and Error count as a failed login.
            if (loginResult.Result == AuthenticationServiceResult.Failure || loginResult.Result == AuthenticationServiceResult.Error) {
                onComplete(LoginResult.Failure);
            }
            else {
                PlayerPrefs.SetString(PlayerPrefKeys.CurrentConnectionPlatform, platform.ToString());
                
                // Get a timestamp from the server to keep a server-side clock.
                TimeTracker.Instance.SetServerTimeISO(loginResult.ServerTimeISO);
                            
                new Task(LoadUser(loginResult), true);
                onComplete(LoginResult.Success);

                Messenger.Default.Send(new LoginEvent(LoginEventType.LoginCompleted));
            }
        }

        private IEnumerator LoadUser(LoginData user) {
            var account = user.ServerAccount;
            
            // Waits one frame at a time until DataManager reports its data loaded; later steps
            // read its scenario database.
            DataManager.Instance.SetUserProfile(account, user.PlayerItem.SwrveUserId);

            while (!DataManager.Instance.DataLoaded) {
                yield return null;
            }

            var playerItem = user.PlayerItem;

            // New accounts start with default tracking and progression; both branches take gear,
            // characters and XP packs from the login data, with the characters copied into a new
            // list.
            if (account.Is_new) {
                playerItem.TrackingItem = PlayerTrackingItem.Default;
                playerItem.ProgressionItem = PlayerProgressionItem.Default;
                playerItem.Gears = user.Gears;
                playerItem.Characters = user.Characters.ToList();
                playerItem.XpPacks = user.XpPacks;
            }
            else {
                playerItem.Gears = user.Gears;
                playerItem.Characters = user.Characters.ToList();
                playerItem.XpPacks = user.XpPacks;
            }

            var player = playerItem.LoadPlayer();
            player.SetNickName(user.ServerProfile.Nickname);
            
            DataManager.Instance.SetPlayer(player);

            // Check tutorial progress
            if (!player.Progression.HasCompletedTutorial("28da0a7e-ab58-4619-a767-3d153b488700") && playerItem.Characters.Count > 0) {
                DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedAdd(DataManager.Instance.ScenarioTypeDatabase.GetScenarioTypeById("28da0a7e-ab58-4619-a767-3d153b488700").ProgressIndex);
                ServiceLocator.Get<ISaveGameService>().SavePlayerProgression();
            }

            // The second tutorial counts as done once one specific crew character is above level
            // 1.
            if (!player.Progression.HasCompletedTutorial("4d36e7f1-b8cd-46a6-827d-5cf83f37bd4d")) {
                var jane = DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.FirstOrDefault(c => c.Id == "5678c964-f671-4cef-8bd1-53bc6583bafa");
                if ( jane != null && jane.Level > 1 ) {
                    DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedAdd(DataManager.Instance.ScenarioTypeDatabase.GetScenarioTypeById("4d36e7f1-b8cd-46a6-827d-5cf83f37bd4d").ProgressIndex);
                    ServiceLocator.Get<ISaveGameService>().SavePlayerProgression();
                }
            }

            // Follow-up tutorials are checked only after the first. The chained check that follows
            // is evaluated after the previous one may have recorded a completion, so both can be
            // marked in a single login.
            if (player.Progression.HasCompletedTutorial("28da0a7e-ab58-4619-a767-3d153b488700")) {

                if (!player.Progression.HasCompletedTutorial("3006dcf2-1ec7-48b1-b4a0-38f25f1edde0")) {
                    CheckForTutoEncounter(playerItem, "3006dcf2-1ec7-48b1-b4a0-38f25f1edde0", "8b0ab686-efdf-4643-8110-bfb2d48d03b7");
                }

                if (player.Progression.HasCompletedTutorial("3006dcf2-1ec7-48b1-b4a0-38f25f1edde0") && !player.Progression.HasCompletedTutorial("31a9d886-fe4a-4282-8ff8-11a12c400588")) {
                    CheckForTutoEncounter(playerItem, "31a9d886-fe4a-4282-8ff8-11a12c400588", "2a3e3fe8-560d-4cd7-8927-c2c73cdcbf73");
                }

                if (player.Progression.HasCompletedTutorial("4d36e7f1-b8cd-46a6-827d-5cf83f37bd4d") && !player.Progression.HasCompletedTutorial("4e895d98-9447-4b9c-9253-a10064b6f030")) {
                    CheckForTutoEncounter(playerItem, "4e895d98-9447-4b9c-9253-a10064b6f030", "ef4c1da0-742e-457d-9b19-8bc0bd2ff3ca");
                }
            }

            // Analytics calls and the full player save come after all tutorial completions above
            // are recorded.
            DataTracker.Instance.OnPlayerLogin(DataManager.Instance.CurrentPlatform);
            DataTracker.Instance.OnSessionStarted(account.Is_new, Analytics.AppLaunchMethod.Icon);
            
            ServiceLocator.Get<ISaveGameService>().SavePlayer(false);
        }

        /// <summary>
        /// A tutorial counts as done when the saved encounter completions contain its encounter id;
        /// its progress index is then recorded and saved. Otherwise the encounter is remembered for
        /// LoadGame.
        /// </summary>
        private void CheckForTutoEncounter(PlayerItem playerItem, string scenarioTypeId, string encounterId ) {
            if (playerItem.EncounterCompletions.ContainsKey(encounterId)) {
                DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedAdd(DataManager.Instance.ScenarioTypeDatabase.GetScenarioTypeById(scenarioTypeId).ProgressIndex);
                ServiceLocator.Get<ISaveGameService>().SavePlayerProgression();
            }
            else {
                _startTutorial = true;
                _tutorialEncounterId = encounterId;
            }
        }

        #endregion
    }
}
