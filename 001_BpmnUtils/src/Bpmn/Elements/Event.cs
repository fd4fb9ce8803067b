namespace BpmnUtils.Bpmn.Elements
{
    /// <summary>
    /// Represents an abstract element of the BPMN model in a simulator.
    /// </summary>
    public abstract class Event : FlowNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Event"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        /// <param name="name">The name of the element.</param>
        protected internal Event(string id, string name) : base(id, name)
        {
            
        }
    }
}
