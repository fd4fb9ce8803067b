using BpmnUtils.Bpmn.Elements.Sealed;
using BpmnUtils.Bpmn.IElements;

namespace BpmnUtils.Bpmn.Elements
{
    /// <summary>
    /// Represents a catch event in a Business Process Model and Notation (BPMN) process.
    /// </summary>
    public abstract class CatchEvent : Event, IWithDataOutputAssociations
    {
        /// <inheritdoc/>
        public List<DataOutputAssociation> DataOutputAssociations { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CatchEvent"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        /// <param name="name">The name of the element.</param>
        protected internal CatchEvent(string id, string name) : base(id, name)
        {
            // Catch events only write data, so they carry output associations but no input list;
            // the list starts empty and cannot be replaced.
            DataOutputAssociations = new List<DataOutputAssociation>();
        }
    }
}
