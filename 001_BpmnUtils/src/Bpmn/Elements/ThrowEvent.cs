using BpmnUtils.Bpmn.Elements.Sealed;
using BpmnUtils.Bpmn.IElements;

namespace BpmnUtils.Bpmn.Elements
{
    /// <summary>
    /// Represents a throw event in a Business Process Model and Notation (BPMN) process.
    /// </summary>
    public abstract class ThrowEvent : Event, IWithDataInputAssociations
    {
        /// <inheritdoc/>
        public List<DataInputAssociation> DataInputAssociations { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThrowEvent"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        /// <param name="name">The name of the element.</param>
        protected internal ThrowEvent(string id, string name) : base(id, name)
        {
            // Throw events only read data, so they carry input associations but no output list;
            // the list starts empty and cannot be replaced.
            DataInputAssociations = new List<DataInputAssociation>();
        }
    }
}
