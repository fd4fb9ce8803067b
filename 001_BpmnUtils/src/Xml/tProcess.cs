/*
 * Model of one process element. Its id and name come from the base classes, and Items keeps each
 * recognised flow element child, in document order, as an instance of its concrete class. The
 * XmlRoot attribute lets a process element be read or written as a document root on its own.
 */
namespace BpmnUtils.Xml {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.omg.org/spec/BPMN/20100524/MODEL")]
    [System.Xml.Serialization.XmlRootAttribute("process", Namespace="http://www.omg.org/spec/BPMN/20100524/MODEL", IsNullable=false)]
    public class tProcess : tCallableElement {
        
        /// <summary>
        /// Nodes, sequence flows and data references share this one array, so callers tell them
        /// apart by type, not by position.
        /// </summary>
        private tFlowElement[] itemsField;
        
        /// <summary>
        /// Each element name maps to exactly one class, so subProcess, transaction and
        /// adHocSubProcess stay distinct even though the last two derive from tSubProcess. A
        /// process child whose name is not listed is skipped when reading, so a new kind must be
        /// added here to be kept. Writing an item of an unlisted subclass fails.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("adHocSubProcess", typeof(tAdHocSubProcess))]
        [System.Xml.Serialization.XmlElementAttribute("boundaryEvent", typeof(tBoundaryEvent))]
        [System.Xml.Serialization.XmlElementAttribute("businessRuleTask", typeof(tBusinessRuleTask))]
        [System.Xml.Serialization.XmlElementAttribute("callActivity", typeof(tCallActivity))]
        [System.Xml.Serialization.XmlElementAttribute("complexGateway", typeof(tComplexGateway))]
        [System.Xml.Serialization.XmlElementAttribute("dataObjectReference", typeof(tDataObjectReference))]
        [System.Xml.Serialization.XmlElementAttribute("dataStoreReference", typeof(tDataStoreReference))]
        [System.Xml.Serialization.XmlElementAttribute("endEvent", typeof(tEndEvent))]
        [System.Xml.Serialization.XmlElementAttribute("exclusiveGateway", typeof(tExclusiveGateway))]
        [System.Xml.Serialization.XmlElementAttribute("inclusiveGateway", typeof(tInclusiveGateway))]
        [System.Xml.Serialization.XmlElementAttribute("intermediateCatchEvent", typeof(tIntermediateCatchEvent))]
        [System.Xml.Serialization.XmlElementAttribute("intermediateThrowEvent", typeof(tIntermediateThrowEvent))]
        [System.Xml.Serialization.XmlElementAttribute("manualTask", typeof(tManualTask))]
        [System.Xml.Serialization.XmlElementAttribute("parallelGateway", typeof(tParallelGateway))]
        [System.Xml.Serialization.XmlElementAttribute("receiveTask", typeof(tReceiveTask))]
        [System.Xml.Serialization.XmlElementAttribute("scriptTask", typeof(tScriptTask))]
        [System.Xml.Serialization.XmlElementAttribute("sendTask", typeof(tSendTask))]
        [System.Xml.Serialization.XmlElementAttribute("sequenceFlow", typeof(tSequenceFlow))]
        [System.Xml.Serialization.XmlElementAttribute("serviceTask", typeof(tServiceTask))]
        [System.Xml.Serialization.XmlElementAttribute("startEvent", typeof(tStartEvent))]
        [System.Xml.Serialization.XmlElementAttribute("subProcess", typeof(tSubProcess))]
        [System.Xml.Serialization.XmlElementAttribute("task", typeof(tTask))]
        [System.Xml.Serialization.XmlElementAttribute("transaction", typeof(tTransaction))]
        [System.Xml.Serialization.XmlElementAttribute("userTask", typeof(tUserTask))]
        public tFlowElement[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
