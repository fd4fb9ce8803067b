/*
 * Holds line styling: colour, thickness and line type. The two-argument constructor sets the type
 * to Solid; the three-argument constructor chains to it and then overwrites the type.
 */
using CpnUtils.Cpn.Data.DefaultLists;
using System.Xml.Serialization;

namespace CpnUtils.Cpn.Elements.SharedElements
{
    internal class LineAttributes
    {
        public LineAttributes(Colour colour, int thickness)
        {
            Colour = colour;
            Thickness = thickness;
            Type = LineType.Solid;
        }

        public LineAttributes(Colour colour, int thickness, LineType type) : this(colour, thickness)
        {
            Type = type;
        }

        public Colour Colour { get; set; }
        public int Thickness { get; set; }
        public LineType Type { get; set; }
    }
}
