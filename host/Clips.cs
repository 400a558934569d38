using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The placeholder prefabs' animation: blank clips that only have a length and the events the code's handlers
    /// take, and the fighters' animator controller, its states played on the parameters the code sets.
    /// </summary>
    public static class Clips
    {
        /// <summary>A tile's clips by the names its states play; a clip played once tells the tile its state is over.</summary>
        public static void Tile(Animation animation)
        {
            foreach (string name in new[] { "Anim_Tile_Idle", "Anim_Tile_Connected", "Anim_Tile_Disabled", "Anim_Tile_Edge_Group_Left", "Anim_Tile_Edge_Group_Right", "Anim_Tile_Idle_Variation_Exotic", "Anim_Tile_Idle_Variation_Reinforcement" })
            {
                AnimationClip clip = Loop(0.5f);
                clip.name = name;
                animation.AddClip(clip, name);
            }
            foreach (string name in new[] { "Anim_Tile_Connecting", "Anim_Tile_Disconnecting", "Anim_Tile_Enabling", "Anim_Tile_Disabling", "Anim_Tile_Consuming", "Anim_Tile_Clearing", "Anim_Tile_Consume_Variation_Exotic", "Anim_Tile_Consume_Variation_Reinforcement" })
            {
                AnimationClip clip = Clip(0.15f, Event(0.15f, "FinishState"));
                clip.name = name;
                animation.AddClip(clip, name);
            }
        }

        /// <summary>
        /// A fighter: idle at the root; a stance (ParamActionStance, the ability prepared) for the attacks, the special
        /// and the defence, from which TriggerAction plays the action; the run of a move (TriggerMove, TriggerStopMove),
        /// ending in the melee blow when an attack waits; the hurt, death, weapon switch and victory clips.
        /// </summary>
        public static RuntimeAnimatorController Fighter()
        {
            var fighter = new RuntimeAnimatorController();
            State(fighter, "Base Layer.IdleRoot", Loop(1f));
            State(fighter, "Base Layer.ReinforcementIdle", Loop(1f));
            State(fighter, "Base Layer.Run", Loop(0.5f));
            State(fighter, "Base Layer.Hurt", Clip(0.3f, Event(0.3f, "HurtEnded")));
            State(fighter, "Base Layer.Death", Clip(0.5f, Event(0f, "DeathStartOfAnim"), Event(0.5f, "DeathEndOfAnim")));
            State(fighter, "Base Layer.SwitchWeapon", Clip(0.3f, Event(0.15f, "SwitchWeapon")));
            State(fighter, "Base Layer.Victory", Loop(1f));
            State(fighter, "Attack.ActionIdle", Loop(1f));
            State(fighter, "Attack.Melee", Clip(0.6f, Event(0.1f, "AttackHitParticles"), Event(0.15f, "AttackOnHit"), Event(0.2f, "AttackStartMove", 1)));
            State(fighter, "Attack.Ranged", Clip(0.5f, Event(0.1f, "AttackAttackParticles"), Event(0.2f, "AttackHitParticles"), Event(0.25f, "AttackOnHit"), Event(0.5f, "AttackEndOfAnim")));
            State(fighter, "Special Action.SpecialIdle", Loop(1f));
            State(fighter, "Special Action.Heal", Clip(0.5f, Event(0.25f, "HealingEffect"), Event(0.5f, "SpecialEndOfAnim")));
            State(fighter, "Defence.DefenceIdle", Loop(1f));
            State(fighter, "Defence.Defend", Clip(0.5f, Event(0f, "DefenceAnimStart")));

            Go(fighter, null, "Base Layer.Death", false, If("TriggerDeath"));
            Go(fighter, "Base Layer.Death", "Base Layer.IdleRoot", false, If("TriggerDeath"));
            Go(fighter, null, "Base Layer.Victory", false, If("TriggerVictory"));
            Go(fighter, "Base Layer.IdleRoot", "Base Layer.SwitchWeapon", false, If("TriggerSwitchWeapon"));
            Go(fighter, "Attack.ActionIdle", "Base Layer.SwitchWeapon", false, If("TriggerSwitchWeapon"));
            Go(fighter, "Base Layer.SwitchWeapon", "Base Layer.IdleRoot", true);
            Go(fighter, "Base Layer.IdleRoot", "Base Layer.Hurt", false, If("ParamHurt"));
            Go(fighter, "Base Layer.Hurt", "Base Layer.IdleRoot", true);
            Go(fighter, "Base Layer.IdleRoot", "Base Layer.Run", false, If("TriggerMove"));
            Go(fighter, "Attack.ActionIdle", "Base Layer.Run", false, If("TriggerMove"));
            Go(fighter, "Base Layer.Run", "Attack.Melee", false, If("TriggerStopMove"), If("TriggerAction"), Is("ParamActionStance", AbilityType.AttackMelee));
            Go(fighter, "Base Layer.Run", "Base Layer.IdleRoot", false, If("TriggerStopMove"));
            Go(fighter, "Attack.Melee", "Attack.ActionIdle", true);
            Go(fighter, "Attack.ActionIdle", "Attack.Ranged", false, If("TriggerAction"), Is("ParamActionStance", AbilityType.AttackRanged));
            Go(fighter, "Attack.Ranged", "Attack.ActionIdle", true);
            Go(fighter, "Special Action.SpecialIdle", "Special Action.Heal", false, If("TriggerAction"), new AnimatorCondition { mode = AnimatorConditionMode.Equals, parameter = "ParamSpecialType", threshold = (float)ETileTypeId.SPECIAL_HEAL });
            Go(fighter, "Special Action.Heal", "Special Action.SpecialIdle", true);
            Go(fighter, "Defence.DefenceIdle", "Defence.Defend", false, If("TriggerAction"));
            Go(fighter, "Defence.Defend", "Defence.DefenceIdle", true);
            // Each stance's idle from the root, and back to the root once another ability (or none) is prepared.
            Stance(fighter, "Attack.ActionIdle", AbilityType.AttackMelee, AbilityType.AttackRanged);
            Stance(fighter, "Special Action.SpecialIdle", AbilityType.Special, AbilityType.Special);
            Stance(fighter, "Defence.DefenceIdle", AbilityType.Faction, AbilityType.Faction);
            return fighter;
        }

        /// <summary>
        /// The victory screen's stars: idle until Start, then a star a clip, on to the next while the Rating is above it;
        /// each star's clip ends telling the listener beside it that this star is shown.
        /// </summary>
        public static RuntimeAnimatorController Stars()
        {
            var stars = new RuntimeAnimatorController();
            State(stars, "Base Layer.Idle", Loop(1f));
            for (int star = 1; star <= 3; star++)
            {
                State(stars, "Base Layer.Star" + star, Clip(0.4f, Event(0.4f, "OnRatingAnimEnded", star)));
                Go(stars, star == 1 ? "Base Layer.Idle" : "Base Layer.Star" + (star - 1), "Base Layer.Star" + star, star > 1,
                    star == 1 ? If("Start") : new AnimatorCondition { mode = AnimatorConditionMode.Greater, parameter = "Rating", threshold = star - 1 });
            }
            return stars;
        }

        /// <summary>The fight's texts (a hero's fall, no moves, a combo): each trigger plays its clip, whose end tells the text it is over.</summary>
        public static RuntimeAnimatorController InGameText()
        {
            var text = new RuntimeAnimatorController();
            State(text, "Base Layer.Idle", Loop(1f));
            foreach (string trigger in new[] { "playDead", "playNoMoves", "playCombo" })
            {
                State(text, "Base Layer." + trigger, Clip(1f, Event(1f, "OnAnimComplete")));
                Go(text, null, "Base Layer." + trigger, false, If(trigger));
                Go(text, "Base Layer." + trigger, "Base Layer.Idle", true);
            }
            return text;
        }

        private static void Stance(RuntimeAnimatorController controller, string idle, AbilityType first, AbilityType last)
        {
            for (AbilityType ability = first; ability <= last; ability++)
            {
                Go(controller, "Base Layer.IdleRoot", idle, false, Is("ParamActionStance", ability));
            }
            Go(controller, idle, "Base Layer.IdleRoot", false, new AnimatorCondition { mode = AnimatorConditionMode.Less, parameter = "ParamActionStance", threshold = (float)first });
            Go(controller, idle, "Base Layer.IdleRoot", false, new AnimatorCondition { mode = AnimatorConditionMode.Greater, parameter = "ParamActionStance", threshold = (float)last });
        }

        private static AnimationClip Clip(float length, params AnimationEvent[] events)
        {
            var clip = new AnimationClip { length = length };
            foreach (AnimationEvent evt in events)
            {
                clip.AddEvent(evt);
            }
            return clip;
        }

        private static AnimationClip Loop(float length)
        {
            return new AnimationClip { length = length, wrapMode = WrapMode.Loop };
        }

        private static AnimationEvent Event(float time, string function, int parameter = 0)
        {
            return new AnimationEvent { time = time, functionName = function, intParameter = parameter };
        }

        private static void State(RuntimeAnimatorController controller, string name, AnimationClip clip)
        {
            clip.name = name.Substring(name.IndexOf('.') + 1);
            controller.states.Add(new AnimatorState { name = name, motion = clip });
        }

        private static void Go(RuntimeAnimatorController controller, string from, string to, bool atEnd, params AnimatorCondition[] conditions)
        {
            controller.transitions.Add(new AnimatorStateTransition { source = from, destination = to, hasExitTime = atEnd, conditions = conditions });
        }

        private static AnimatorCondition If(string parameter)
        {
            return new AnimatorCondition { mode = AnimatorConditionMode.If, parameter = parameter };
        }

        private static AnimatorCondition Is(string parameter, AbilityType ability)
        {
            return new AnimatorCondition { mode = AnimatorConditionMode.Equals, parameter = parameter, threshold = (float)ability };
        }
    }
}
