/*
 * Shared arc views for places and transitions. NonDirectional is a default member that filters
 * AllArcs for NonDirectional arcs, which neither Incoming nor Outgoing on Place or Transition
 * includes.
 */
using CpnUtils.Cpn.Elements.WorkspaceElements.Cpnet.Page;
using System.Collections.Generic;
using System.Linq;

namespace CpnUtils.Cpn.IElements
{
    internal interface IArcs
    {
        List<Arc> AllArcs { get; set; }
        IEnumerable<Arc> Incoming { get; }
        IEnumerable<Arc> Outgoing { get; }

        IEnumerable<Arc> NonDirectional => AllArcs.Where((Arc arc) => arc.ArcOrientation == Data.DefaultLists.ArcOrientation.NonDirectional);
    } 
}
