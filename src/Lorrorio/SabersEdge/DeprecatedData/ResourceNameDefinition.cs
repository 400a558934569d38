/*
 * Unity-serializable container holding a single resource name string.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.DeprecatedData
{
    [System.Serializable]
    public class ResourceNameDefinition
    {
        [SerializeField]
        public string name;
	}
}
