/*
 * Reads one BPMN process from an XML stream and turns it into the domain Process model, along with
 * the flows and data associations that connect its elements. DeserializeProcess moves the reader
 * to the first bpmn:process element and deserializes only that subtree into tProcess. It then runs
 * every linting rule and creates domain elements keyed by id. Sequence flows are resolved against
 * those elements and attached to each node's incoming and outgoing lists. Data associations are
 * mapped last, because they look up data store references that already exist and read their
 * camunda:properties extensions, which must hold exactly one quantity property.
 */
using BpmnUtils.Bpmn.Elements;
using BpmnUtils.Bpmn.Elements.Extension.Camunda;
using BpmnUtils.Bpmn.Elements.Sealed;
using BpmnUtils.Bpmn.IElements;
using BpmnUtils.Xml.Elements.Extension.Camunda;
using BpmnUtils.Xml.Rules;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace BpmnUtils.Xml
{
    /// <summary>
    /// BpmnXml using XmlSerializer and XmlReader to convert one selected node of XmlDocument (will never deserialize whole xml file)
    /// XML can have BPMN 2.0 model and also tags from other namespaces
    /// Also additional rules are checked (linting rules) for example sequence flow with same source and target
    /// </summary>
    public static class BpmnXml
    {
        /// <summary>
        /// Both tag names are compared with prefixed qualified names from XmlReader and XmlElement,
        /// so a match depends on the document using the "bpmn" and "camunda" prefixes.
        /// </summary>
        private const string PROCESS_TAG_NAME = "bpmn:process";
        private const string CAMUNDA_PROPERTIES_TAG_NAME = "camunda:properties";

        /// <summary>
        /// Built once in the static constructor and reused by every call, because constructing an
        /// XmlSerializer for a type is costly.
        /// </summary>
        private static readonly XmlSerializer processXmlSerializer;
        private static readonly XmlSerializer camundaPropertiesXmlSerializer;
        static BpmnXml()
        {
            processXmlSerializer = new XmlSerializer(typeof(tProcess));
            camundaPropertiesXmlSerializer = new XmlSerializer(typeof(BpmnUtils.Xml.Elements.Extension.Camunda.Properties));
        }



        /// <remarks>
        /// XmlSerializer will serialize whole xml file to memory 
        /// </remarks>
        private static tDefinitions DeserializeAll(Stream xmlStream)
        {
            var serializer = new XmlSerializer(typeof(tDefinitions));
            try
            {
                // XmlSerializer reports malformed input as InvalidOperationException, which is
                // rewrapped below so that callers only see InvalidDataException. A result that is
                // not tDefinitions also counts as invalid.
                return serializer.Deserialize(xmlStream) as tDefinitions ?? throw new InvalidDataException("Xml file is not valid");
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidDataException("Xml file is not valid", e);
            }
        }

        /// <remarks>
        /// Will deserialize only part of the xml that contains bpmn:process tag to memory 
        /// </remarks>
        private static tProcess DeserializeProcessTag(Stream xmlStream)
        {
            try
            {
                // XmlReaderSettings.CloseInput defaults to false, so disposing the reader leaves
                // the caller's stream open, and the caller keeps ownership of it.
                using (var reader = XmlReader.Create(xmlStream, new XmlReaderSettings { Async = true }))
                {
                    // Moves to the first matching descendant only, so if the document holds
                    // several processes, the later ones are ignored.
                    var hasProcessTagNode = reader.ReadToDescendant(PROCESS_TAG_NAME);
                    if (!hasProcessTagNode) throw new InvalidDataException("Xml file is not valid - tag bpmn:process not found!");

                    // ReadSubtree confines the serializer to the process element and its children.
                    // The rest of the document is never materialised.
                    var tProcess = processXmlSerializer.Deserialize(reader.ReadSubtree()) as tProcess;

                    if (tProcess == null) throw new InvalidDataException("Xml file is not valid");

                    return tProcess;
                }
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidDataException("Xml file is not valid", e);
            }

        }


        /// <summary>
        /// Public entry point. It throws InvalidDataException when the process tag is missing, the
        /// XML does not deserialize, a linting rule fails, or a reference cannot be resolved.
        /// </summary>
        public static Bpmn.Elements.Sealed.Process DeserializeProcess(Stream xmlStream)
        {
            var tProcess = DeserializeProcessTag(xmlStream);

            return MapXmlProcessToProcess(tProcess);
        }



        /// <summary>
        /// The steps run in order because each one depends on the last. Lint errors stop the
        /// mapping before any element is created. Nodes must exist before flows can resolve their
        /// endpoints. Flows must exist before they are attached to nodes. Data store references
        /// must exist before associations look them up.
        /// </summary>
        private static Bpmn.Elements.Sealed.Process MapXmlProcessToProcess(tProcess tProcess)
        {
            var process = new Bpmn.Elements.Sealed.Process(tProcess.id, tProcess.name);

            ValidateAdditionalRules(tProcess);

            MapAllXmlElementsToBpmnElements(process, tProcess);

            AssignSequenceFlowsToFlowNodesInProcess(process);

            MapDataInputAssociations(process, tProcess);

            MapDataOutputAssociations(process, tProcess);

            return process;
        }

        private static void ValidateAdditionalRules(tProcess tProcess)
        {
            var errorMessageBuilder = new StringBuilder();

            // Each rule returns null when it passes, or a message when it fails. Every rule runs,
            // so a single exception lists all failures, one per line.
            LintingRules.ALL_RULES.ForEach(rule =>
            {
                var errorMessage = rule(tProcess);
                if (errorMessage != null)
                    errorMessageBuilder.AppendLine(errorMessage);
            });

            if (errorMessageBuilder.Length != 0)
                throw new InvalidDataException(errorMessageBuilder.ToString());
        }

        private static void MapAllXmlElementsToBpmnElements(Bpmn.Elements.Sealed.Process process, tProcess tProcess)
        {
            // Data store references come first among these calls, but all of them finish before
            // any sequence flow or data association is resolved.
            MapXmlElementToBpmnElement<tDataStoreReference>(process, tProcess, (id, name) => new Bpmn.Elements.Sealed.DataStoreReference(id, name));
            MapXmlElementToBpmnElement<tStartEvent>(process, tProcess, (id, name) => new Bpmn.Elements.Sealed.StartEvent(id, name));
            MapXmlElementToBpmnElement<tEndEvent>(process, tProcess, (id, name) => new Bpmn.Elements.Sealed.EndEvent(id, name));
            MapXmlElementToBpmnElement<tTask>(process, tProcess, (id, name) => new Bpmn.Elements.Sealed.Task(id, name));
            MapXmlElementToBpmnElement<tExclusiveGateway>(process, tProcess, (id, name) => new Bpmn.Elements.Sealed.ExclusiveGateway(id, name));
            MapXmlElementToBpmnElement<tInclusiveGateway>(process, tProcess, (id, name) => new Bpmn.Elements.Sealed.InclusiveGateway(id, name));
            MapXmlElementToBpmnElement<tParallelGateway>(process, tProcess, (id, name) => new Bpmn.Elements.Sealed.ParallelGateway(id, name));
            // Runs after every node type has been added, because flows look up their source and
            // target by id in process.Items.
            MaptSequenceFlowToBpmnSequenceFlow(process, tProcess);
        }
        private static void MapXmlElementToBpmnElement<T>(Bpmn.Elements.Sealed.Process process, tProcess tProcess, Func<string, string, FlowElement> constructor) where T : tFlowElement
        {
            // The filter compares exact runtime types, so subclasses are not picked up by their
            // base mapping. A tUserTask, for example, is not mapped by the tTask call.
            var flowElements = tProcess.Items
                .Where(x => x.GetType() == typeof(T))
                .Select(x => x as T);

            foreach (var x in flowElements)
            {
                // The key is the XML id, which later lookups for flows and associations use.
                process.Items.Add(x.id, constructor(x.id, x.name));
            }
        }

        private static void MaptSequenceFlowToBpmnSequenceFlow(Bpmn.Elements.Sealed.Process process, tProcess tProcess)
        {
            var flowElements = tProcess.Items
                .Where(x => x.GetType() == typeof(tSequenceFlow))
                .Select(x => x as tSequenceFlow);


            foreach (var sequenceFlow in flowElements)
            {
                // A missing key makes FirstOrDefault return a default pair whose Value is null.
                // That null, or an element that is not a FlowNode, makes the cast yield null, and
                // the throw reports the bad reference.
                var source = process.Items.FirstOrDefault(x => x.Key == sequenceFlow.sourceRef).Value as FlowNode ?? throw new InvalidDataException($"sourceRef '{sequenceFlow.sourceRef}' of the flow {sequenceFlow.id} is invalid");
                var destination = process.Items.FirstOrDefault(x => x.Key == sequenceFlow.targetRef).Value as FlowNode ?? throw new InvalidDataException($"targetRef '{sequenceFlow.targetRef}' of the flow {sequenceFlow.id} is invalid");

                // The flow is stored under its own id only after both of its endpoints have been
                // resolved.
                process.Items.Add(sequenceFlow.id, new Bpmn.Elements.Sealed.SequenceFlow(sequenceFlow.id, sequenceFlow.name, source, destination));
            }
        }


        private static void AssignSequenceFlowsToFlowNodesInProcess(Bpmn.Elements.Sealed.Process process)
        {
            // Every node scans every sequence flow by id. For a flow A→B, the flow is added to
            // B.Incoming and to A.Outgoing.
            foreach (var flowNode in process.FlowNodes)
            {
                flowNode.Incoming.AddRange(
                   process
                       .SequenceFlows
                       .Where(x => x.DestinationFlowNode.Id == flowNode.Id)
                );

                flowNode.Outgoing.AddRange(
                   process
                       .SequenceFlows
                       .Where(x => x.SourceFlowNode.Id == flowNode.Id)
                );
            }
        }


        private static void MapDataOutputAssociations(Bpmn.Elements.Sealed.Process process, tProcess tProcess)
        {
            foreach (var flowNode in process.FlowNodesWithDatOutputAssociations)
            {
                // Each node here was created from a tProcess item with the same id, so this lookup
                // finds it.
                var tFlowElement = tProcess.Items.Where(x => x.id == flowNode.Id).FirstOrDefault() ?? throw new InvalidOperationException();
                tDataOutputAssociation[]? tDataOutputAssociation = null;
                // IsSubclassOf selects which XML base type holds the association array. If the
                // type derives from neither, the array stays null and the node is skipped.
                if (tFlowElement.GetType().IsSubclassOf(typeof(tCatchEvent)))
                    tDataOutputAssociation = ((tCatchEvent)tFlowElement).dataOutputAssociation;
                else if (tFlowElement.GetType().IsSubclassOf(typeof(tActivity)))
                    tDataOutputAssociation = ((tActivity)tFlowElement).dataOutputAssociation;

                if (tDataOutputAssociation == null)
                    continue;

                foreach (var tDataAssociation in tDataOutputAssociation)
                {
                    // An output association has a single targetRef string, and it must resolve to
                    // a DataStoreReference that has already been mapped.
                    var targetRef = process.Items.FirstOrDefault(x => x.Key == tDataAssociation.targetRef).Value as DataStoreReference ?? throw new InvalidDataException($"targetRef '{tDataAssociation.targetRef}' of the dataOutputAssociation {tDataAssociation.id} is invalid");

                    // Rejects an association with no extension elements at all. Whether the
                    // quantity property is really present is checked later in
                    // MapExtensionElements.
                    if (tDataAssociation.extensionElements?.Any == null)
                        throw new InvalidDataException($"Data Association with id {tDataAssociation.id} must have one extension property with name '{DataAssociation.QUANTITY_PROPERTY_NAME}'");

                    // The association is added to the node only after MapExtensionElements has
                    // checked its quantity property, so a rejected association is never attached.
                    var dataOutput = new DataOutputAssociation(tDataAssociation.id, targetRef);
                    MapExtensionElements(dataOutput, tDataAssociation.extensionElements.Any);

                    ((IWithDataOutputAssociations)flowNode).DataOutputAssociations.Add(dataOutput);
                }
            }
        }
        /// <summary>
        /// Mirrors MapDataOutputAssociations, but reads input arrays from throw events or
        /// activities and resolves the data store through sourceRef.
        /// </summary>
        private static void MapDataInputAssociations(Bpmn.Elements.Sealed.Process process, tProcess tProcess)
        {
            foreach (var flowNode in process.FlowNodesWithDataInputAssociations)
            {
                var tFlowElement = tProcess.Items.Where(x => x.id == flowNode.Id).FirstOrDefault() ?? throw new InvalidOperationException();
                tDataInputAssociation[]? tDataInputAssociation = null;
                if (tFlowElement.GetType().IsSubclassOf(typeof(tThrowEvent)))
                    tDataInputAssociation = ((tThrowEvent)tFlowElement).dataInputAssociation;
                else if (tFlowElement.GetType().IsSubclassOf(typeof(tActivity)))
                    tDataInputAssociation = ((tActivity)tFlowElement).dataInputAssociation;

                if (tDataInputAssociation == null)
                    continue;

                foreach (var tDataAssociation in tDataInputAssociation)
                {
                    // sourceRef is an array in the XML model, and exactly one entry is required.
                    // For example, an association listing two sources is rejected here.
                    if (tDataAssociation.sourceRef == null || tDataAssociation.sourceRef.Length != 1)
                        throw new InvalidDataException($"sourceRef of the dataInputAssociation is invalid");

                    if (tDataAssociation.extensionElements?.Any == null)
                       throw new InvalidDataException($"Data Association with id {tDataAssociation.id} must have one extension property with name '{DataAssociation.QUANTITY_PROPERTY_NAME}'");

                    // Only after the checks above is sourceRef[0] used. It must name a
                    // DataStoreReference that is already in process.Items.
                    var sourceRef = process.Items.FirstOrDefault(x => x.Key == tDataAssociation.sourceRef[0]).Value as DataStoreReference ?? throw new InvalidDataException($"sourceRef '{tDataAssociation.sourceRef[0]}' of the dataInputAssociation is invalid");

                    var dataInput = new DataInputAssociation(tDataAssociation.id, sourceRef);
                    MapExtensionElements(dataInput, tDataAssociation.extensionElements.Any);

                    ((IWithDataInputAssociations)flowNode).DataInputAssociations.Add(dataInput);
                }
            }
        }

        /// <summary>
        /// SingleOrDefault gives null when there is no camunda:properties element, the element
        /// itself when there is one, and InvalidOperationException when there are two or more. That
        /// exception is rethrown as InvalidDataException. Elements that are not data associations
        /// and have no properties pass without error.
        /// </summary>
        private static void MapExtensionElements<T>(T baseElement, XmlElement[] extensionElements) where T : BaseElement
        {
            try
            {
                var camundaProperties = extensionElements.SingleOrDefault(x => x.Name == CAMUNDA_PROPERTIES_TAG_NAME);

                if (camundaProperties != null)
                    MapCamundaExtensionElements(baseElement, camundaProperties); 
                else if (baseElement is DataAssociation)
                    throw new InvalidDataException($"Data Association with id {baseElement.Id} must have one extension property with name '{DataAssociation.QUANTITY_PROPERTY_NAME}'");
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidDataException("Tag has more than one camunda:properties tags", e);
            }
        }

        private static void MapCamundaExtensionElements<T>(T baseElement, XmlElement camundaPropertiesElement) where T : BaseElement
        {
            // The container is created only when it is absent, so properties added to it build up
            // in one collection.
            baseElement.ExtensionElements ??= new BpmnUtils.Bpmn.Elements.Extension.ExtensionElements(); 

            // The element's OuterXml is parsed again with the dedicated Properties serializer
            // instead of being read from the original document.
            var xmlCamundaProperties = DeserializeCamundaPropertiesFromXmlString(camundaPropertiesElement.OuterXml);

            foreach (var xmlProperty in xmlCamundaProperties.PropertiesList)
            {
                // A property with an empty or whitespace name or value rejects the whole file.
                // Properties read before the bad one stay on the element, but the throw aborts the
                // mapping.
                if (string.IsNullOrWhiteSpace(xmlProperty.Name))
                    throw new InvalidDataException($"Data Association with id {baseElement.Id} has empty extention property name");

                if (string.IsNullOrWhiteSpace(xmlProperty.Value))
                    throw new InvalidDataException($"Data Association with id {baseElement.Id} has empty extention property value");

                baseElement.ExtensionElements?.AddCamundaProperty(new BpmnUtils.Bpmn.Elements.Extension.Camunda.Property(xmlProperty.Name, xmlProperty.Value));
            }
            // Applies to data associations only: once properties are read, the quantity property
            // must occur exactly once. For example, two entries with that name give a count of 2
            // and the file is rejected. A data association with no camunda:properties tag is
            // rejected in MapExtensionElements.
            if(baseElement.GetType().IsSubclassOf(typeof(BpmnUtils.Bpmn.Elements.DataAssociation))
                    && baseElement.ExtensionElements != null 
                    && baseElement.ExtensionElements.GetCamundaPropertiesValuesByName(BpmnUtils.Bpmn.Elements.DataAssociation.QUANTITY_PROPERTY_NAME).Count != 1)
            {
                throw new InvalidDataException($"Data Association with id {baseElement.Id} must have one extension property with name '{DataAssociation.QUANTITY_PROPERTY_NAME}'");
            }
        }

        private static BpmnUtils.Xml.Elements.Extension.Camunda.Properties DeserializeCamundaPropertiesFromXmlString(string xml)
        {
            using (StringReader stringReader = new StringReader(xml))
            using (XmlReader reader = XmlReader.Create(stringReader))
            {
                // A deserialize result that is not Properties is replaced with an empty instance,
                // so the caller always receives an object.
                return camundaPropertiesXmlSerializer.Deserialize(reader) as BpmnUtils.Xml.Elements.Extension.Camunda.Properties ?? new BpmnUtils.Xml.Elements.Extension.Camunda.Properties();
            }
        }
    }
}
