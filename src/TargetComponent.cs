/*
 * Keeps one target marker, which is loaded from an asset bundle at Awake, parented to this object
 * and hidden. ActivateTarget only acts while the marker is hidden: it shows the marker, plays its
 * animation, and scales it by 1.33 for defenders. DeactivateTarget stops the animation and hides
 * the marker again.
 */
using UnityEngine;
using Lorrorio.AssetBundles;

public class TargetComponent : MonoBehaviour
{
    private const string kTargetPrefabPath = "GUI/Prefabs/Prefab_Target";

    public Color emptyCellColor;
    
    private GameObject _targetGO;

    void Awake ()
    {
        _targetGO = Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets,
                                                                           kTargetPrefabPath),
                                Vector3.zero, Quaternion.identity) as GameObject;
        _targetGO.ReParent(gameObject);
        _targetGO.SetActive(false);
    }

    public void ActivateTarget(Color color, bool isDefending = false, bool isEmpty = false)
    {
        // A repeat call while the marker is shown neither restarts the animation nor changes the
        // scale.
        if (!_targetGO.activeSelf)
        {
            _targetGO.SetActive(true);
            _targetGO.animation.Play("Anim_HUD_Target");
            _targetGO.transform.localScale = isDefending ? new Vector3(1.33f, 1.33f, 1.33f) : Vector3.one;
        }
    }

    public void DeactivateTarget() {
        if (_targetGO.activeSelf) {
            _targetGO.animation.Stop();
            _targetGO.SetActive(false);
        }
    }
}
