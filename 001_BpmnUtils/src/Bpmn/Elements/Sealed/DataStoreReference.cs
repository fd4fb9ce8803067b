namespace BpmnUtils.Bpmn.Elements.Sealed
{
    /// <summary>
    /// Represents an element of the BPMN model.
    /// </summary>
    public sealed class DataStoreReference : FlowElement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataStoreReference"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        /// <param name="name">The name of the element.</param>
        internal DataStoreReference(string id, string name) : base(id, name)
        {

        }
    }
}
