using UnityEngine;

public class AnimatedTextureExtendedUV : MonoBehaviour {
	// Number of rows & columns, the texture is divided in
	public int colCount = 4;
	public int rowCount = 4;
	
	//	Indices for each animation state
	public int rowNumber;
	public int colNumber;
	
	public int totalCells = 4;
	public int fps = 10;

	private Vector2 offset;
	
	void Update(){
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
	}
	
	/// <summary>
	/// Called every frame; the frame index comes from Time.time, so instances with equal fps stay
	/// in step. colCount and totalCells must be nonzero.
	/// </summary>
	void SetSpriteAnimation(int colCount,int rowCount,int rowNumber,int colNumber,int totalCells,int fps){
		// Calculate index
		int index = (int)(Time.time * fps);
		// Repeat when exhausting all cells
		index = index % totalCells;
		
		// Size of every cell
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
		Vector2 size =  new Vector2(sizeX,sizeY);
		
		// Offset we apply for each frame
		var uIndex = index % colCount;
		var vIndex = index / colCount;
		
		// Create final offset
		float offsetX = (uIndex + colNumber) * size.x;
		// Rows are counted down from the top. E.g. a 4x4 grid at index 5 with rowNumber 0 gives
		// uIndex 1, vIndex 1 and offset (0.25, 0.5).
		float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
		var offset = new Vector2(offsetX,offsetY);
		
		// Apply the changes
		renderer.material.SetTextureOffset ("_MainTex", offset);
        renderer.material.SetTextureScale ("_MainTex", size);
	}

}
