/*
 * Scrolls one material's texture offset by uvAnimationRate units per second in LateUpdate.
 */
using UnityEngine;

public class ScrollingUVs : MonoBehaviour {
	
	public int materialIndex;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";

	Vector2 uvOffset = Vector2.zero;

	void  LateUpdate (){
		// The offset still advances while the renderer is disabled.
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		if(renderer.enabled){
			renderer.materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
		}
	}
}
