namespace BpmnUtils.Bpmn.Elements.Sealed
{
    /// <summary>
    /// Represents an element Start Event of the BPMN model in a simulator.
    /// </summary>
    public sealed class StartEvent : CatchEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StartEvent"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        /// <param name="name">The name of the element.</param>
        internal StartEvent(string id, string name) : base(id, name)
        {
            
        }
    }
}
