/*
 * Holds text styling: a colour and whether the text is bold. Only code in the same assembly can
 * construct it.
 */
using CpnUtils.Cpn.Data.DefaultLists;

namespace CpnUtils.Cpn.Elements.SharedElements
{
    internal class TextAttributes
    {
        internal TextAttributes(Colour colour, bool isBold)
        {
            Colour = colour;
            IsBold = isBold;
        }

        public Colour Colour { get; set; }
        public bool IsBold { get; set; }
    }
}
