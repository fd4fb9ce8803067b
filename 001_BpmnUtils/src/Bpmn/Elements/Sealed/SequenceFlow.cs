namespace BpmnUtils.Bpmn.Elements.Sealed
{
    /// <summary>
    /// Represents a sequence flow within a business process model (BPM).
    /// </summary>
    public sealed class SequenceFlow : FlowElement
    {
        /// <summary>
        /// Gets or sets the source flow node of the sequence flow.
        /// </summary>
        public FlowNode SourceFlowNode { get; set; }

        /// <summary>
        /// Gets or sets the destination flow node of the sequence flow.
        /// </summary>
        public FlowNode DestinationFlowNode { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SequenceFlow"/> class with the specified parameters.
        /// </summary>
        /// <param name="id">The ID of the sequence flow.</param>
        /// <param name="name">The name of the sequence flow.</param>
        /// <param name="sourceFlowNode">The source flow node of the sequence flow.</param>
        /// <param name="destinationFlowNode">The destination flow node of the sequence flow.</param>
        internal SequenceFlow(string id, string name, FlowNode sourceFlowNode, FlowNode destinationFlowNode) : base(id, name)
        {
            // Both ends are stored as given; the flow is not added to the nodes' Incoming or
            // Outgoing lists here.
            SourceFlowNode = sourceFlowNode;
            // Also stored unchecked; a null end is accepted.
            DestinationFlowNode = destinationFlowNode;
        }
    }
}
