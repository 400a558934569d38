/*
 * Gives each bolt's material a random _StartSeed from 0 to 1000 at start.
 */
using UnityEngine;

public class LightningBolt : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        var material = renderer.material;
        material.SetFloat("_StartSeed", Random.value * 1000.0f);
        renderer.material = material;
    }
}
