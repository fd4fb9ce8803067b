/*
 * A transition node with an id, a display name, and a required BPMN id that the conversion uses to
 * find the transition on later visits.
 */
using DefaultLists = CpnUtils.Cpn.Data.DefaultLists;
using CpnUtils.Cpn.IElements;
using System.Collections.Generic;
using System.Linq;

namespace CpnUtils.Cpn.Elements.WorkspaceElements.Cpnet.Page
{
    public sealed class Transition : IId, IArcs
    {
        internal Transition(string id, string name, string bpmnId)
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
        /// Incoming keeps arcs pointing into the transition (PlaceToTransition) plus BothDirection
        /// ones. Outgoing below keeps TransitionToPlace plus BothDirection. This is the reverse of
        /// Place, and both filter again on each enumeration.
        /// </summary>
        public IEnumerable<Arc> Incoming => AllArcs.Where((Arc arc) => arc.ArcOrientation == DefaultLists.ArcOrientation.PlaceToTransition || arc.ArcOrientation == DefaultLists.ArcOrientation.BothDirection);
        public IEnumerable<Arc> Outgoing => AllArcs.Where((Arc arc) => arc.ArcOrientation == DefaultLists.ArcOrientation.TransitionToPlace || arc.ArcOrientation == DefaultLists.ArcOrientation.BothDirection);
    }
}
