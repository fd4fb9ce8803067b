using BpmnUtils.Bpmn.Elements.Sealed;

namespace BpmnUtils.Bpmn.IElements
{
    /// <summary>
    /// Represents an interface for flow nodes that have data input associations.
    /// </summary>
    public interface IWithDataInputAssociations
    {
        /// <summary>
        /// Gets the list of data input associations.
        /// </summary>
        List<DataInputAssociation> DataInputAssociations { get; }
    }
}
