namespace CpnUtils.Cpn.IElements
{
    /// <summary>
    /// A declaration held by the net's Globbox.
    /// </summary>
    public interface IDecls
    {
    }
}
