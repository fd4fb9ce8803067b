namespace BpmnUtils.Bpmn.Elements.Sealed
{
    /// <summary>
    /// Represents an element End Event of the BPMN model in a simulator.
    /// </summary>
    public sealed class EndEvent : ThrowEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EndEvent"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        /// <param name="name">The name of the element.</param>
        internal EndEvent(string id, string name) : base(id, name)
        {
            
        }
    }
}
