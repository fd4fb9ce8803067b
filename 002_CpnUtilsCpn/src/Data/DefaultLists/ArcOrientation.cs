namespace CpnUtils.Cpn.Data.DefaultLists
{
    /// <summary>
    /// Direction of an arc between a place and a transition.
    /// </summary>
    public enum ArcOrientation
    {
        PlaceToTransition,
        TransitionToPlace,
        BothDirection,
        NonDirectional
    }
}
