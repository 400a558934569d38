using UnityEngine;

/// <summary>
/// Sets the number of columns of the UIGrid beside it from the screen's shape: wide screens get
/// more columns than narrow ones, so cells keep their size. The column count is the screen's
/// width/height ratio times _columnsPerRatio, rounded, and at least _minColumns.
/// </summary>
[RequireComponent(typeof(UIGrid))]
public class UIGridColumnByRatio : MonoBehaviour
{
    [SerializeField] private float _columnsPerRatio = 3f;
    [SerializeField] private int _minColumns = 1;

    private void Start()
    {
        if (Screen.height <= 0)
            return;

        float ratio = (float)Screen.width / Screen.height;
        UIGrid grid = GetComponent<UIGrid>();
        grid.maxPerLine = Mathf.Max(_minColumns, Mathf.RoundToInt(ratio * _columnsPerRatio));
        grid.repositionNow = true;
    }
}
