/*
 * In scenes whose name contains QUEST in any letter case the object is deactivated one frame after
 * Start; elsewhere it is detached from its parent.
 */
using System.Collections;
using Lorrorio.Core;
using UnityEngine;

public class UnparentOnStart : MonoBehaviour
{
    private void Start()
    {
        if (Application.loadedLevelName.ToUpper().Contains("QUEST"))
        {
            new Task(this.DisableGO());
        }
        else
        {
            transform.parent = null;
        }
    }

    private IEnumerator DisableGO()
    {
        yield return null;
        gameObject.SetActive(false);
    }
}
