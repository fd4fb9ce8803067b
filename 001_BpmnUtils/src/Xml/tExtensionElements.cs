/*
 * Holds the raw content of an extensionElements element. Every child element, whatever its
 * namespace, is kept as an XmlElement in Any, such as the camunda:properties block that carries a
 * quantity.
 */
namespace BpmnUtils.Xml {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tExtensionElements {
        
        private System.Xml.XmlElement[] anyField;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
}
