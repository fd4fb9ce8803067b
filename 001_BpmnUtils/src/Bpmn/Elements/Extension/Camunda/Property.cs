namespace BpmnUtils.Bpmn.Elements.Extension.Camunda
{
    /// <summary>
    /// Represents a key-value pair for custom extension elements in BPMN process.
    /// </summary>
    public sealed class Property
    {
        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value of the property.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Property"/> class with the specified name and value.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="value">The value of the property.</param>
        internal Property(string name, string value)
        {
            // Whitespace-only names are rejected as well as null and empty ones.
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentException("name can't be null or empty");
            Name = name;
            // An empty value is allowed; only null is refused.
            Value = value ?? throw new ArgumentNullException(nameof(value));
        }
    }
}
