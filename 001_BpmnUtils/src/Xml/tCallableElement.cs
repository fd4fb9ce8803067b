/*
 * Adds an optional name, read from and written to the name XML attribute, to root elements that
 * can be called; tProcess gets its process name here.
 */
namespace BpmnUtils.Xml {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tCallableElement : tRootElement {
        
        private string nameField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
