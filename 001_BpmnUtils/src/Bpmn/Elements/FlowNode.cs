using BpmnUtils.Bpmn.Elements.Sealed;

namespace BpmnUtils.Bpmn.Elements
{
    /// <summary>
    /// Represents an abstract element of the BPMN model in a simulator.
    /// </summary>
    public abstract class FlowNode : FlowElement
    {
        /// <summary>
        /// Gets or sets the list of incoming sequence flows.
        /// </summary>
        public List<SequenceFlow> Incoming { get; set; }

        /// <summary>
        /// Gets or sets the list of outgoing sequence flows.
        /// </summary>
        public List<SequenceFlow> Outgoing { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlowNode"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        /// <param name="name">The name of the element.</param>
        protected internal FlowNode(string id, string name) : base(id, name)
        {
            // Sequence flows are not linked here; whoever builds a SequenceFlow must add it to
            // both ends' lists themselves.
            Incoming = new List<SequenceFlow>();
            // Both lists start empty, so a node with no flows yields empty lists, never null.
            Outgoing = new List<SequenceFlow>();
        }
    }
}
