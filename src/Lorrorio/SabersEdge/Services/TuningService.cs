/*
 * Provides two ITuningService implementations that give the minimum and maximum chain force for an
 * AIDifficulty. MockTuningService returns the values stored on the difficulty itself, while
 * SwrveTuningService looks them up as resource attributes keyed by the difficulty's Id, passing
 * the stored values as defaults. A debug command on SwrveTuningService walks the SDK's user
 * resources.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Unity.Debugger;
using UnityEngine;

namespace Lorrorio.SabersEdge.Services
{    
    public class MockTuningService : ITuningService
    {
        public MockTuningService()
        {
        }

        #region ITuningService implementation

        /// <summary>
        /// Returns the design value unchanged, with no remote lookup.
        /// </summary>
        int ITuningService.GetMinChainForce(Data.AIDifficulty difficulty)
        {
            return difficulty.MinChainForce;
        }

        int ITuningService.GetMaxChainForce(Data.AIDifficulty difficulty)
        {
            return difficulty.MaxChainForce;
        }

        #endregion ITuningService implementation

    }

    public class SwrveTuningService : ITuningService
    {


        public SwrveTuningService() : base()
        {
        }

        #region ITuningService implementation

        int ITuningService.GetMinChainForce(AIDifficulty difficulty)
        {
            // Looks up the attribute under the difficulty's Id; the stored MinChainForce is passed
            // as the default value for the lookup.
            return SwrveComponent.Instance.SDK.ResourceManager.GetResourceAttribute(difficulty.Id, "MinChainForce", difficulty.MinChainForce);
        }

        int ITuningService.GetMaxChainForce(AIDifficulty difficulty)
        {
            // Same lookup for MaxChainForce, with its stored value as the default.
            return SwrveComponent.Instance.SDK.ResourceManager.GetResourceAttribute(difficulty.Id, "MaxChainForce", difficulty.MaxChainForce);
        }

        #endregion ITuningService implementation

        /// <summary>
        /// Registered both as the printUserResources command and as a debug button; it reads
        /// SwrveComponent.Instance.SDK, so the component and its SDK must exist, and it always
        /// returns "End.".
        /// </summary>
        [CommandLine("printUserResources", "Print AB testing resources")]
        [CommandButton("User/Print AB testing", "printUserResources")]
        static public string CommandPrintABTesting(string[] argv)
        {
            if (SwrveComponent.Instance.SDK.ResourceManager != null)
            {
                foreach (var resource in SwrveComponent.Instance.SDK.ResourceManager.UserResources)
                {
                    
                }
            }
            else
            {
              
            }
            return "End.";
        }

    }
}
