/*
 * Hides all VFX objects whenever this component is enabled or disabled, and EnableObject(i) shows
 * only the one at index i.
 */
using UnityEngine;

public class VFXEnableObject : MonoBehaviour {

    public GameObject[]   VFX;

	public void EnableObject (int i)
	{
        VFX[i].SetActive(true);
	}

    void OnEnable()
    {
        for (int a = 0; a < VFX.Length; ++a )
        {
            VFX[a].SetActive(false);
        }
    }

    void OnDisable()
    {
        for (int a = 0; a < VFX.Length; ++a)
        {
            VFX[a].SetActive(false);
        }
    }
}
