using BpmnUtils.Bpmn.Elements.Sealed;

namespace BpmnUtils.Bpmn.Elements.Sealed
{
    /// <summary>
    /// Represents a process within a Business Process Model (BPM).
    /// </summary>
    public sealed class Process : CallableElement
    {
        /// <summary>
        /// Gets or sets the dictionary of flow elements that make up the process.
        /// </summary>
        public Dictionary<string, FlowElement> Items { get; set; }

        /// <summary>
        /// Gets an enumerable collection of sequence flows within the process.
        /// </summary>
        public IEnumerable<SequenceFlow> SequenceFlows
        {
            // All these views are lazy and re-filter Items on each enumeration, so they reflect
            // later changes to the dictionary.
            get => Items.Where(x => x.Value.IsSequenceFlow).Select(x => x.Value as SequenceFlow);
        }

        /// <summary>
        /// Gets an enumerable collection of flow elements within the process, excluding sequence flows and data store references.
        /// </summary>
        public IEnumerable<FlowElement> FlowElementsWithoutSequenceFlowsAndDataStoreReferences
        {
            // Whatever remains after excluding flows and stores is nodes, so this matches
            // FlowNodes only while no other FlowElement kind is added.
            get => Items.Where(x => !x.Value.IsSequenceFlow && !x.Value.IsDataStoreReference).Select(x => x.Value);
        }

        /// <summary>
        /// Gets an enumerable collection of data store references within the process.
        /// </summary>
        public IEnumerable<DataStoreReference> DataStoreReferences
        {
            get => Items.Where(x => x.Value.IsDataStoreReference).Select(x => x.Value as DataStoreReference);
        }

        /// <summary>
        /// Gets an enumerable collection of flow nodes within the process.
        /// </summary>
        public IEnumerable<FlowNode> FlowNodes
        {
            get => Items.Where(x => x.Value.IsSubclassOfFlowNode).Select(x => x.Value as FlowNode);
        }

        /// <summary>
        /// Gets an enumerable collection of flow nodes within the process that have data input associations.
        /// </summary>
        public IEnumerable<FlowNode> FlowNodesWithDataInputAssociations
        {
            // Only FlowNode subclasses implement the interfaces, so the cast never yields null for
            // the shown types.
            get => Items.Where(x => x.Value.ImplementsIWithDataInputAssociations).Select(x => x.Value as FlowNode);
        }

        /// <summary>
        /// Gets an enumerable collection of flow nodes within the process that have data output associations.
        /// </summary>
        public IEnumerable<FlowNode> FlowNodesWithDatOutputAssociations
        {
            // Output side: start events and tasks both qualify here.
            get => Items.Where(x => x.Value.ImplementsIWithDataOutputAssociations).Select(x => x.Value as FlowNode);
        }

        /// <summary>
        /// Gets the start event of the process.
        /// </summary>
        public StartEvent StartEvent
        {
            // SingleOrDefault throws when more than one start event exists. With none it returns a
            // default pair whose Value is null, which leads to the "no Start Event" error.
            get => Items.SingleOrDefault(x => x.Value.IsStartEvent).Value as StartEvent
                ?? throw new InvalidOperationException("Process contains no Start Event");
        }

        /// <summary>
        /// Gets or sets the CSV statistics of the process.
        /// </summary>
        public string? Csv { get; set; }

        /// <summary>
        /// Gets or sets the CPN XML statistics of the process.
        /// </summary>
        public string? CpnXml { get; set; }

        /// <summary>
        /// Gets or sets the CPN CSV statistics of the process.
        /// </summary>
        public string? CpnCsv { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Process"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the process.</param>
        /// <param name="name">The name of the process.</param>
        internal Process(string id, string name) : base(id, name)
        {
            // Starts empty; callers key each element by its Id, and a duplicate key makes Add
            // throw.
            Items = new Dictionary<string, FlowElement>();
        }
    }
}
