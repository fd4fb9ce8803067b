/*
 * A place node with an id, a display name, an optional BPMN id used for lookups during conversion,
 * and every arc touching it in AllArcs.
 */
using DefaultLists = CpnUtils.Cpn.Data.DefaultLists;
using CpnUtils.Cpn.IElements;
using System.Collections.Generic;
using System.Linq;

namespace CpnUtils.Cpn.Elements.WorkspaceElements.Cpnet.Page
{
    public sealed class Place : IId, IArcs
    {
        internal Place(string id, string name, string bpmnId = null)
        {
            Id = id;
            Name = name;
            AllArcs = new List<Arc>();
            BpmnId = bpmnId;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string BpmnId { get; set; }
        public List<Arc> AllArcs { get; set; }

        /// <summary>
        /// Incoming keeps arcs pointing into the place (TransitionToPlace) plus BothDirection ones.
        /// Outgoing below keeps PlaceToTransition plus BothDirection. Both filter again on each
        /// enumeration, so arcs added later appear.
        /// </summary>
        public IEnumerable<Arc> Incoming => AllArcs.Where((Arc arc) => arc.ArcOrientation == DefaultLists.ArcOrientation.TransitionToPlace || arc.ArcOrientation == DefaultLists.ArcOrientation.BothDirection);
        public IEnumerable<Arc> Outgoing => AllArcs.Where((Arc arc) => arc.ArcOrientation == DefaultLists.ArcOrientation.PlaceToTransition || arc.ArcOrientation == DefaultLists.ArcOrientation.BothDirection);
    }
}
