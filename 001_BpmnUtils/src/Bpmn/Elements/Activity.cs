using BpmnUtils.Bpmn.Elements.Sealed;
using BpmnUtils.Bpmn.IElements;

namespace BpmnUtils.Bpmn.Elements
{
    /// <summary>
    /// Represents an abstract element of the BPMN model.
    /// </summary>
    public abstract class Activity : FlowNode, IWithDataInputAssociations, IWithDataOutputAssociations
    {
        /// <inheritdoc/>
        public List<DataInputAssociation> DataInputAssociations { get; private set; }

        /// <inheritdoc/>
        public List<DataOutputAssociation> DataOutputAssociations { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Activity"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        /// <param name="name">The name of the element.</param>
        protected internal Activity(string id, string name) : base(id, name)
        {
            // Both lists start empty, never null, and the setters are private, so callers add
            // links to these instances rather than replacing them.
            DataInputAssociations = new List<DataInputAssociation>();
            // A task can both read from and write to data stores, which is why it implements both
            // association interfaces.
            DataOutputAssociations = new List<DataOutputAssociation>();
        }
    }
}
