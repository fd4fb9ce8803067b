namespace BpmnUtils.Bpmn.Elements.Sealed
{
    /// <summary>
    /// Represents an element Inclusive Gateway of the BPMN model in a simulator.
    /// </summary>
    public sealed class InclusiveGateway : Gateway
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InclusiveGateway"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        /// <param name="name">The name of the element.</param>
        internal InclusiveGateway(string id, string name) : base(id, name)
        {
            
        }
    }
}
