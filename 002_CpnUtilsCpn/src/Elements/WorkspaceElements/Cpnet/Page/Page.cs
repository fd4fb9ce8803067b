/*
 * Holds one page's places, transitions and arcs, and takes its id from the owning net's generator
 * when constructed. Start is the place the BPMN conversion links first nodes from.
 */
using CpnUtils.Cpn.IElements;
using System.Collections.Generic;

namespace CpnUtils.Cpn.Elements.WorkspaceElements.Cpnet.Page
{
    public sealed class Page : IId
    {
        internal Page(Cpnet cpnet)
        {
            this.Cpnet = cpnet;
            Id = cpnet.IdSequenceGenerator.GetNextId();
            Arcs = new List<Arc>();
            Places = new List<Place>();
            Transitions = new List<Transition>();
        }

        public string Id { get; set; }
        public List<Arc> Arcs { get; set; }
        public List<Place> Places { get; set; }
        public List<Transition> Transitions { get; set; }

        public Place Start { get; set; }

        public Cpnet Cpnet { get; }

        /// <summary>
        /// Appends the arc to the page and to the AllArcs of both ends. Adding it to Arcs alone
        /// would hide it from their Incoming and Outgoing views and so from the CSV export.
        /// </summary>
        public void AddArc(Arc arc)
        {
            Arcs.Add(arc);

            arc.TransitionEnd.AllArcs.Add(arc);
            arc.PlaceEnd.AllArcs.Add(arc);
        }
    }
}
