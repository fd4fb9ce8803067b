/*
 * Holds an x and y coordinate as doubles; no range or unit is enforced here.
 */
using System.Xml.Serialization;

namespace CpnUtils.Cpn.Elements.SharedElements
{
    internal class PositionAttributes
    {
        public PositionAttributes(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }
}
