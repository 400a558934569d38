// Stand-in for the Swrve Unity SDK's resource manager: the A/B test resources of the user. None are ever
// downloaded here, so every attribute is its default.
using System.Collections.Generic;

namespace Swrve
{
    public class SwrveResourceManager
    {
        public Dictionary<string, Dictionary<string, string>> UserResources = new Dictionary<string, Dictionary<string, string>>();

        public T GetResourceAttribute<T>(string resourceId, string attributeName, T defaultValue)
        {
            return defaultValue;
        }
    }
}
