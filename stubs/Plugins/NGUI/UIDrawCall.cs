// Stand-in for NGUI's (Tasharen) UIDrawCall: NGUI's batched draw calls; nothing is drawn here, so there is nothing to release.
public class UIDrawCall
{
    public static void ReleaseInactive()
    {
    }
}
