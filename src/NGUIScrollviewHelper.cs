using UnityEngine;

/// <summary>
/// Helpers for NGUI scroll views.
/// </summary>
public static class NGUIScrollviewHelper
{
    /// <summary>
    /// Scrolls at once (no spring) so that the target stands at the centre of the scroll view's
    /// panel, moved by the offset (panel units), along the axes the view scrolls on; then keeps
    /// the content within its bounds.
    /// </summary>
    public static void CenterOnTargetInstantly(this UIScrollView scrollView, Transform target, float offsetX = 0f, float offsetY = 0f)
    {
        if (scrollView == null || target == null || scrollView.panel == null)
            return;

        Vector3[] corners = scrollView.panel.worldCorners;
        Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;

        Vector3 targetPosition = scrollView.transform.InverseTransformPoint(target.position);
        Vector3 centerPosition = scrollView.transform.InverseTransformPoint(panelCenter);
        Vector3 localOffset = targetPosition - centerPosition - new Vector3(offsetX, offsetY, 0f);

        bool horizontal = scrollView.movement != UIScrollView.Movement.Vertical;
        bool vertical = scrollView.movement != UIScrollView.Movement.Horizontal;
        if (!horizontal)
            localOffset.x = 0f;
        if (!vertical)
            localOffset.y = 0f;
        localOffset.z = 0f;

        scrollView.MoveRelative(-localOffset);
        scrollView.RestrictWithinBounds(true, horizontal, vertical);
    }
}
