/*
 * Once, at Awake, compares the current Unity quality level with a configured level using the
 * chosen comparison. It then sets every direct child of each container active or inactive to match
 * the result. Changing the quality level later does not re-evaluate anything.
 */
using UnityEngine;

public class QualityDrivenEnabler : MonoBehaviour
{
    public enum QualityDrivenEnablerCondition
    {
        LessThan,
        LessThanOrEqual,
        GreaterThan,
        GreaterThanOrEqual,
        Equal
    }

    [SerializeField]
    private GameObject[] _containers = null;
    [SerializeField]
    private QualityDrivenEnablerCondition _condition = QualityDrivenEnablerCondition.LessThan;
    [SerializeField]
    private int _qualityLevel = 0;

    public QualityDrivenEnablerCondition Condition
    {
        get
        {
            return _condition;
        }
    }

    public int QualityLevel
    {
        get
        {
            return _qualityLevel;
        }
    }

    /// <summary>
    /// Runs in Awake, so the children's state is settled before other components' Start methods
    /// run.
    /// </summary>
    void Awake()
    {
        bool enableCondition = MeetsCondition(QualitySettings.GetQualityLevel());
        SetChildrenActive(enableCondition);
    }

    private bool MeetsCondition(int currentQuality)
    {
        // Example: with _qualityLevel 2 and LessThan, a current level of 1 enables the children
        // and a level of 2 disables them.
        switch (_condition)
        {
            case QualityDrivenEnablerCondition.Equal:
                return currentQuality == _qualityLevel;
            case QualityDrivenEnablerCondition.GreaterThan:
                return currentQuality > _qualityLevel;
            case QualityDrivenEnablerCondition.GreaterThanOrEqual:
                return currentQuality >= _qualityLevel;
            case QualityDrivenEnablerCondition.LessThan:
                return currentQuality < _qualityLevel;
            case QualityDrivenEnablerCondition.LessThanOrEqual:
                return currentQuality <= _qualityLevel;
        }

        // Reached only for an enum value outside the five defined ones; it disables the children.
        return false;
    }

    private void SetChildrenActive(bool childrenActive)
    {
        // Null entries are skipped. The containers themselves keep their state; only their direct
        // children change, and grandchildren are untouched.
        for (int i = 0; i < _containers.Length; i++)
        {
            if (_containers[i] == null)
            {
                continue;
            }

            for (int j = 0; j < _containers[i].transform.childCount; j++)
            {
                _containers[i].transform.GetChild(j).gameObject.SetActive(childrenActive);
            }
        }
    }
}
