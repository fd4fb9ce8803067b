using BpmnUtils.Bpmn.Elements.Extension;

namespace BpmnUtils.Bpmn.Elements
{
    /// <summary>
    /// Represents the base element of the BPMN model.
    /// </summary>
    public abstract class BaseElement
    {
        /// <summary>
        /// Gets or sets the ID of the element.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the extension elements of the element.
        /// </summary>
        public ExtensionElements ExtensionElements { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseElement"/> class with the specified ID.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        protected internal BaseElement(string id)
        {
            // Id is stored as given; null or duplicate ids are not rejected here, and
            // Process.Items keys are expected to match it.
            Id = id;
        }
    }
}
