namespace BpmnUtils.Bpmn.Elements
{
    /// <summary>
    /// Represents an abstract element of the BPMN model.
    /// </summary>
    public abstract class Gateway : FlowNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Gateway"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        /// <param name="name">The name of the element.</param>
        protected internal Gateway(string id, string name) : base(id, name)
        {

        }
    }
}
