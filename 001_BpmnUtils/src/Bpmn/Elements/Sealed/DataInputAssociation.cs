using BpmnUtils.Bpmn.Elements.Sealed;

namespace BpmnUtils.Bpmn.Elements.Sealed
{
    /// <summary>
    /// Represents data association between DataStoreReference and FlowNode
    /// </summary>
    public sealed class DataInputAssociation : DataAssociation
    {
        /// <summary>
        /// Direction is store to node: the store is the source and the owning node the reader.
        /// </summary>
        public DataStoreReference SourceDataStoreReference { get; set; }

        /// <summary>
        /// Constructor that initializes an instance of DataInputAssociation
        /// </summary>
        /// <param name="id">Unique id</param>
        internal DataInputAssociation(string id, DataStoreReference sourceDataStoreReference) : base(id)
        {
            // The reference is stored without a null check.
            SourceDataStoreReference = sourceDataStoreReference;
        }
    }
}
