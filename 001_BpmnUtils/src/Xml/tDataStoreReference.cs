namespace BpmnUtils.Xml {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public class tDataStoreReference : tFlowElement {
    }
}
