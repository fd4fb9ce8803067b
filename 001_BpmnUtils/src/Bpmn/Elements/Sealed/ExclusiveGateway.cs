namespace BpmnUtils.Bpmn.Elements.Sealed
{
    /// <summary>
    /// Represents an element Exclusive Gateway of the BPMN model in a simulator.
    /// </summary>
    public sealed class ExclusiveGateway : Gateway
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExclusiveGateway"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        /// <param name="name">The name of the element.</param>
        internal ExclusiveGateway(string id, string name) : base(id, name)
        {
            
        }
    }
}
