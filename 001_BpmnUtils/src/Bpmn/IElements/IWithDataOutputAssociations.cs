using BpmnUtils.Bpmn.Elements.Sealed;

namespace BpmnUtils.Bpmn.IElements
{
    /// <summary>
    /// Represents an interface for flow nodes that have data output associations.
    /// </summary>
    public interface IWithDataOutputAssociations
    {
        /// <summary>
        /// Gets the list of data output associations.
        /// </summary>
        List<DataOutputAssociation> DataOutputAssociations { get; }
    }
}
