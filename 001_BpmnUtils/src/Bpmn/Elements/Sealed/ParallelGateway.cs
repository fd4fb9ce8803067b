namespace BpmnUtils.Bpmn.Elements.Sealed
{
    /// <summary>
    /// Represents an element Parallel Gateway of the BPMN model in a simulator.
    /// </summary>
    public sealed class ParallelGateway : Gateway
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParallelGateway"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        /// <param name="name">The name of the element.</param>
        internal ParallelGateway(string id, string name) : base(id, name)
        {
            
        }
    }
}
