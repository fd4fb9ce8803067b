namespace BpmnUtils.Bpmn.Elements
{
    /// <summary>
    /// Represents a callable element within a Business Process Model (BPM).
    /// </summary>
    public abstract class CallableElement : RootElement
    {
        /// <summary>
        /// Gets or sets the name of the callable element.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="CallableElement"/> class with the specified ID.
        /// </summary>
        /// <param name="id">The ID of the callable element.</param>
        protected internal CallableElement(string id) : base(id)
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CallableElement"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the callable element.</param>
        /// <param name="name">The name of the callable element.</param>
        protected internal CallableElement(string id, string name) : this(id)
        {
            // A null name falls back to the empty string, so Name is never null through either
            // constructor, unlike FlowElement.Name.
            Name = name ?? string.Empty;
        }
    }
}
