/*
 * Serializes a process into a semicolon-separated adjacency matrix. The header lists the flow
 * elements (without sequence flows and data store references) and then the data store references.
 * Each flow element row gives its sequence flows to the other elements and its output associations
 * to each data store. Each data store row gives the input associations that read from it. Input
 * associations are collected in the first loop and read only in the second, so the two loops must
 * stay in this order.
 */
using BpmnUtils.Bpmn.Elements;
using BpmnUtils.Bpmn.Elements.Sealed;
using BpmnUtils.Bpmn.IElements;
using System.Text;

namespace BpmnUtils.Csv
{
    public abstract class BpmnCsv
    {
        public static string Serialize(Process process)
        {
            var flowElements = process.FlowElementsWithoutSequenceFlowsAndDataStoreReferences.ToArray();
            var dataStores = process.DataStoreReferences.ToArray();
            // Holds pairs of (id of the element that owns the association, association); the flow
            // element loop fills it and the data store rows read it.
            var dataInputAssociations = new List<Tuple<string, DataInputAssociation>>();

            var csv = new StringBuilder();
            // header
            csv.Append(';');
            // The header starts with an empty corner cell and ends every id with ';'. N flow
            // elements and M data stores therefore give N+M+1 separators, the same number as each
            // flow element row.
            foreach (var flowElement in flowElements.Concat(dataStores))
            {
                csv.Append(flowElement.Id).Append(';');
            }

            // each row
            for (int i = 0; i < flowElements.Length; i++)
            {
                var sourceElement = flowElements[i];
                var dataOutputAssociations = new List<DataOutputAssociation>();
                var sequenceFlows = new List<SequenceFlow>();
                if (sourceElement.ImplementsIWithDataOutputAssociations)
                    dataOutputAssociations.AddRange(((IWithDataOutputAssociations)sourceElement).DataOutputAssociations);
                if (sourceElement.IsSubclassOfFlowNode)
                    sequenceFlows.AddRange((sourceElement as FlowNode)?.Outgoing ?? new());
                if (sourceElement.ImplementsIWithDataInputAssociations)
                {
                    foreach (var dataInputAssociation in ((IWithDataInputAssociations)sourceElement).DataInputAssociations)
                    {
                        dataInputAssociations.Add(Tuple.Create(sourceElement.Id, dataInputAssociation));
                    }
                }

                csv.Append(Environment.NewLine);
                csv.Append(sourceElement.Id);

                for (int j = 0; j < flowElements.Length; j++)
                {
                    var destinationElement = flowElements[j];
                    csv.Append(';');
                    // The diagonal stays empty, so a flow from an element to itself is never
                    // written; the separator is appended first to keep the columns aligned.
                    if (j == i) continue;
                    var sequenceFlow = sequenceFlows.FirstOrDefault(x => x.DestinationFlowNode.Id == destinationElement.Id);
                    // Only the first flow to a destination is used. A flow with no name or a blank
                    // name writes "1", and a named one writes its name, so a flow named "3" yields
                    // the cell 3.
                    string quantity = (sequenceFlow == null) ? string.Empty : (string.IsNullOrWhiteSpace(sequenceFlow.Name)) ? "1" : sequenceFlow.Name;
                    csv.Append(quantity);
                }

                for (int j = 0; j < dataStores.Length; j++)
                {
                    csv.Append(';');
                    var destinationElement = dataStores[j];
                    var dataOutputAssociation = dataOutputAssociations.FirstOrDefault(x => x.TargetDataStoreReference.Id == destinationElement.Id);
                    string quantity = (dataOutputAssociation == null) ? string.Empty : (string.IsNullOrWhiteSpace(dataOutputAssociation.Quantity.ToString())) ? "1" : dataOutputAssociation.Quantity.ToString();
                    csv.Append(quantity);
                }
                csv.Append(';');
            }

            // each row for datastore references as we have row better write only datainput associations
            for (int i = 0; i < dataStores.Length; i++)
            {
                var sourceElement = dataStores[i];
                // Selects the input associations that read from this data store; Item1 is the id
                // of the consuming element, which is matched against each column.
                var dataInputAssociationsForSource = dataInputAssociations
                    .Where(x => x.Item2.SourceDataStoreReference.Id == sourceElement.Id)
                    .ToList();

                csv.Append(Environment.NewLine);
                csv.Append(sourceElement.Id);

                for (int j = 0; j < flowElements.Length; j++)
                {
                    var destinationElement = flowElements[j];
                    csv.Append(';');
                    var dataInputAssociation = dataInputAssociationsForSource.FirstOrDefault(x => x.Item1 == destinationElement.Id)?.Item2;
                    string quantity = (dataInputAssociation == null) ? string.Empty : (string.IsNullOrWhiteSpace(dataInputAssociation.Quantity.ToString())) ? "1" : dataInputAssociation.Quantity.ToString();
                    csv.Append(quantity);
                }
                csv.Append(';');
            }

            return csv.ToString();
        }
    }
}
