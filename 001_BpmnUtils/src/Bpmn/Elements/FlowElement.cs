using BpmnUtils.Bpmn.Elements.Sealed;

namespace BpmnUtils.Bpmn.Elements
{
    /// <summary>
    /// Represents an abstract element of the BPMN model.
    /// </summary>
    public abstract class FlowElement : BaseElement
    {
        /// <summary>
        /// Gets or sets the name of the element.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlowElement"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        /// <param name="name">The name of the element.</param>
        protected internal FlowElement(string id, string name) : base(id)
        {
            // Name is stored as given and may be null here, unlike CallableElement.Name.
            Name = name;
        }

        /// <summary>
        /// Determines whether the implementation of the function uses the implementation of the interface IWithDataInputAssociations.
        /// </summary>
        public bool ImplementsIWithDataInputAssociations => GetType().GetInterface("IWithDataInputAssociations") is not null;

        /// <summary>
        /// Determines whether the implementation of the function uses the implementation of the interface IWithDataOutputAssociations.
        /// </summary>
        public bool ImplementsIWithDataOutputAssociations => GetType().GetInterface("IWithDataOutputAssociations") is not null;

        /// <summary>
        /// Determines whether the current object is of type FlowNode.
        /// </summary>
        public bool IsSubclassOfFlowNode => GetType().IsSubclassOf(typeof(FlowNode));

        /// <summary>
        /// Determines whether the current object is of type SequenceFlow.
        /// </summary>
        public bool IsSequenceFlow => GetType() == typeof(SequenceFlow);

        /// <summary>
        /// Determines whether the current object is of type DataStoreReference.
        /// </summary>
        public bool IsDataStoreReference => GetType() == typeof(DataStoreReference);

        /// <summary>
        /// Determines whether the current object is of type StartEvent.
        /// </summary>
        public bool IsStartEvent => GetType() == typeof(StartEvent);
    }
}
