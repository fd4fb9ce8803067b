namespace CpnUtils.Cpn.Data.DefaultLists
{
    /// <summary>
    /// Colour of a line, fill or text.
    /// </summary>
    public enum Colour
    {
    }
}
