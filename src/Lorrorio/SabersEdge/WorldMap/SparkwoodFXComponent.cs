/*
 * Hides an optional appear-effect object on Start and shows it when ShowAppearEffect is called;
 * with no effect assigned, both calls do nothing.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.WorldMap {
	public class SparkwoodFXComponent : MonoBehaviour {
		[SerializeField]
		private GameObject _appearEffect;

		// Use this for initialization
		void Start () {
			SetAppearEffectVisible(false);
		}
		public void ShowAppearEffect() {
			SetAppearEffectVisible(true);
		}

		void SetAppearEffectVisible(bool visible)
		{
			if( _appearEffect != null )
			{
				_appearEffect.SetActive( visible );
			}
		}

	}
}
