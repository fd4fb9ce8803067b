namespace CpnUtils.Cpn.IElements
{
    /// <summary>
    /// An element of the net that has an id.
    /// </summary>
    public interface IId
    {
        string Id { get; set; }
    }
}
