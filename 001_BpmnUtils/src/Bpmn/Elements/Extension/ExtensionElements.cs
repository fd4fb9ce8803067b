using BpmnUtils.Bpmn.Elements.Extension.Camunda;

namespace BpmnUtils.Bpmn.Elements.Extension
{
    /// <summary>
    /// Represents a collection of extension elements for a BPMN element.
    /// </summary>
    public sealed class ExtensionElements
    {
        /// <summary>
        /// Gets or sets the list of Camunda properties associated with this extension elements collection.
        /// </summary>
        public List<Property> CamundaProperties { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtensionElements"/> class.
        /// </summary>
        internal ExtensionElements()
        {
            // Starts empty, so lookups return an empty list rather than failing.
            CamundaProperties = new List<Property>();
        }

        /// <summary>
        /// Gets a list of Camunda property values based on the provided name.
        /// </summary>
        /// <param name="name">The name of the Camunda property.</param>
        /// <returns>A list of Camunda property values.</returns>
        public List<string> GetCamundaPropertiesValuesByName(string name) =>
            CamundaProperties.Where(x => x.Name == name).Select(x => x.Value).ToList();

        /// <summary>
        /// Adds a Camunda property to the list of Camunda properties.
        /// </summary>
        /// <param name="name">The name of the Camunda property.</param>
        /// <param name="value">The value of the Camunda property.</param>
        public void AddCamundaProperty(string name, string value) =>
            AddCamundaProperty(new Property(name, value));

        /// <summary>
        /// Adds a Camunda property to the list of Camunda properties.
        /// </summary>
        /// <param name="property">The Camunda property to be added.</param>
        public void AddCamundaProperty(Property property) =>
            CamundaProperties.Add(property);
    }
}
