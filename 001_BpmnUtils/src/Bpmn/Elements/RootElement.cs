namespace BpmnUtils.Bpmn.Elements
{
    /// <summary>
    /// Represents an element with element in a BPMN model.
    /// </summary>
    public abstract class RootElement : BaseElement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RootElement"/> class with the specified ID.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        protected internal RootElement(string id) : base(id)
        {

        }
    }
}
