/*
 * Abstract base of nodes joined by sequence flows. It keeps the ids of the flows that enter and
 * leave the node as repeated incoming and outgoing child elements, in document order.
 */
namespace BpmnUtils.Xml {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public abstract class tFlowNode : tFlowElement {
        
        /// <summary>
        /// Element text is parsed as an XML qualified name, so a flow id such as Flow_1 ends up in
        /// the Name part.
        /// </summary>
        private System.Xml.XmlQualifiedName[] incomingField;
        
        private System.Xml.XmlQualifiedName[] outgoingField;
        
        [System.Xml.Serialization.XmlElementAttribute("incoming")]
        public System.Xml.XmlQualifiedName[] incoming {
            get {
                return this.incomingField;
            }
            set {
                this.incomingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("outgoing")]
        public System.Xml.XmlQualifiedName[] outgoing {
            get {
                return this.outgoingField;
            }
            set {
                this.outgoingField = value;
            }
        }
    }
}
