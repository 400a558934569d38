/*
 * Each frame moves VFX to the Target's local x and z while keeping the VFX's own local y.
 */
using UnityEngine;

public class VFXFollow : MonoBehaviour 
{
    //On call be sure that Target and VFX aren't NULL 
    public GameObject   Target;
    public GameObject   VFX;

    Vector3             _targetPos;
    Vector3             _myPos;

	void Start () 
    {
        if (Target == null || VFX == null)
        {
            // Disabling here keeps Update from running with a missing reference.
            this.enabled = false;
        }
	}

	void Update () 
    {
        _targetPos = Target.transform.localPosition;
        _myPos.x = _targetPos.x;
        _myPos.y = VFX.transform.localPosition.y;
        _myPos.z = _targetPos.z;

        VFX.transform.localPosition = _myPos;
	}
}
