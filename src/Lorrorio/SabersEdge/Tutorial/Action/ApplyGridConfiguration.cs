/*
 * When enabled, finds the grid configuration with the configured id in the data service and
 * reseeds each grid face from the face configuration at the same index; an unknown id leaves the
 * grid untouched.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class ApplyGridConfiguration : MonoBehaviour
    {
        [SerializeField]
        private string _gridConfigurationId;

        private void OnEnable()
        {
            GameplayManager manager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");

            GridConfiguration gridConfiguration = Services.ServiceLocator.Get<Services.IDataService>().GridConfigurations.FirstOrDefault(g => g.Id == _gridConfigurationId);

            if ( gridConfiguration != null )
            {
                GridFaceComponent[] faces = manager.GridManager.GridComponent.Faces;

                // Stops at the shorter of the two lists: with six faces and four face
                // configurations, faces 0 to 3 are reinitialized and faces 4 and 5 keep their
                // layout.
                for ( int i = 0; i < faces.Length && i < gridConfiguration.FaceConfigurations.Count; i++ )
                {
                    faces[i].InitializeGrid( gridConfiguration.FaceConfigurations[i].Seed, gridConfiguration.FaceConfigurations[i].ForcedTypes );
                }
            }
        }
    }
}
