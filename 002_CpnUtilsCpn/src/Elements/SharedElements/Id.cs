/*
 * Wraps one mutable string, used as the id element of Type and Color.
 */
namespace CpnUtils.Cpn.Elements.SharedElements
{
    public class Id
    {
        public Id(string value)
        {
            Value = value;
        }

        public string Value { get; set; }
    }
}
