namespace CpnUtils.Cpn.Data.DefaultLists
{
    /// <summary>
    /// Style of a drawn line.
    /// </summary>
    public enum LineType
    {
        Solid
    }
}
