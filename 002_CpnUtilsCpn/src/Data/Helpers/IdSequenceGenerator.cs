namespace CpnUtils.Cpn.Data.Helpers
{
    /// <summary>
    /// One running sequence of ids ("ID1", "ID2", ...); the net owns one, so every id in the net
    /// is unique.
    /// </summary>
    public sealed class IdSequenceGenerator
    {
        private int lastId;

        public string GetNextId()
        {
            return "ID" + ++lastId;
        }
    }
}
