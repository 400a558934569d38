/*
 * Holds HUD anchor transforms and builds a grid point from a column anchor's x and a row anchor's
 * y and z.
 */
using UnityEngine;

public class HUDAnchorsComponent : MonoBehaviour 
{
	public Transform[] RowGridSparkleAnchors;
	public Transform[] ColumnGridSparkleAnchors;
	public Transform StageSparkleAnchor;
	public Transform GridCenterAnchor;

	public Vector3 GetGridPos(int row, int col)
	{
		return new Vector3(ColumnGridSparkleAnchors[col].position.x, RowGridSparkleAnchors[row].position.y, RowGridSparkleAnchors[row].position.z);
	}
}
