/*
 * Wraps one mutable string, held as the layout of Color and Var declarations.
 */
using CpnUtils.Cpn.Data.Helpers;

namespace CpnUtils.Cpn.Elements.SharedElements
{
    public class Layout
    {
        public Layout(string value)
        {
            Value = value;
        }

        public string Value { get; set; }
    }
}
