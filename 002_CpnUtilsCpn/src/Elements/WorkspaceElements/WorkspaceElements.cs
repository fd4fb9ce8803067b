/*
 * Top-level container, constructible only inside the assembly, that creates one new Cpnet on
 * construction.
 */
namespace CpnUtils.Cpn.Elements.WorkspaceElements
{
    public sealed class WorkspaceElements
    {
        internal WorkspaceElements()
        {
            Cpnet = new Cpnet.Cpnet();
        }

        public Cpnet.Cpnet Cpnet { get; set; }
    }
}
