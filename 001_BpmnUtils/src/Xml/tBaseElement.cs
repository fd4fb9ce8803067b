/*
 * Abstract base of most BPMN model types here. It gives each subclass an id, read from and written
 * to the id XML attribute, and an optional extensionElements child element that carries extra XML
 * such as camunda properties.
 */
namespace BpmnUtils.Xml {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public abstract class tBaseElement {
        
        private tExtensionElements extensionElementsField;
        
        private string idField;
        
        public tExtensionElements extensionElements {
            get {
                return this.extensionElementsField;
            }
            set {
                this.extensionElementsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}
