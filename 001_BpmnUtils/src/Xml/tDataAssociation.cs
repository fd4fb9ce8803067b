/*
 * Link between an activity or event and a data item, stored as child elements: any number of
 * sourceRef elements and a single targetRef, each holding the id of the element referred to.
 */
namespace BpmnUtils.Xml {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tDataAssociation : tBaseElement {
        
        private string[] sourceRefField;
        
        private string targetRefField;
        
        /// <summary>
        /// In the tests, an input association's sourceRef names the data store, while an output
        /// association has only a targetRef.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("sourceRef", DataType="IDREF")]
        public string[] sourceRef {
            get {
                return this.sourceRefField;
            }
            set {
                this.sourceRefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF")]
        public string targetRef {
            get {
                return this.targetRefField;
            }
            set {
                this.targetRefField = value;
            }
        }
    }
}
