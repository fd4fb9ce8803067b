namespace BpmnUtils.Bpmn.Elements.Sealed
{
    /// <summary>
    /// Represents data association between FlowNode and DataStoreReference
    /// </summary>
    public sealed class DataOutputAssociation : DataAssociation
    {
        /// <summary>
        /// Direction is node to store: the owning node writes into this target store.
        /// </summary>
        public DataStoreReference TargetDataStoreReference { get; set; }

        /// <summary>
        /// Constructor that initializes an instance of DataOutputAssociation
        /// </summary>
        /// <param name="id">Unique id</param>
        internal DataOutputAssociation(string id, DataStoreReference targetDataStoreReference) : base(id)
        {
            // The reference is stored without a null check.
            TargetDataStoreReference = targetDataStoreReference;
        }
    }
}
