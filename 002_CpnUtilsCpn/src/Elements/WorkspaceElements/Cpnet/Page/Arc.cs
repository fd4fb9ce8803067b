/*
 * Joins one transition and one place. ArcOrientation alone sets the direction, so the same pair of
 * ends serves either way. Constructing an arc does not attach it to its ends; Page.AddArc does.
 */
using CpnUtils.Cpn.Data.DefaultLists;
using CpnUtils.Cpn.IElements;

namespace CpnUtils.Cpn.Elements.WorkspaceElements.Cpnet.Page
{
    public sealed class Arc : IId
    {
        internal Arc(string id, ArcOrientation arcOrientation, Transition transitionEnd, Place placeEnd)
        {
            Id = id;
            ArcOrientation = arcOrientation;
            TransitionEnd = transitionEnd;
            PlaceEnd = placeEnd;
        }

        public string Id { get; set;  }
        public ArcOrientation ArcOrientation { get; set; }
        public Transition TransitionEnd { get; set; }
        public Place PlaceEnd { get; set; }
    }
}
