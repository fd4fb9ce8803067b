/*
 * Holds fill styling: a colour, whether the shape is filled, and a pattern that defaults to an
 * empty string.
 */
using CpnUtils.Cpn.Data.DefaultLists;

namespace CpnUtils.Cpn.Elements.SharedElements
{
    internal class FillAttributes
    {
        internal FillAttributes(Colour colour, bool isFilled, string pattern="")
        {
            Colour = colour;
            Pattern = pattern;
            IsFilled = isFilled;
        }

        public Colour Colour { get; set; }
        public string Pattern { get; set; }
        public bool IsFilled { get; set; }
    }
}
