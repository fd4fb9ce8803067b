/*
 * Shared XML shape of events that throw: data entering the event as repeated dataInputAssociation
 * elements, and the event definitions that say what is thrown. The end and intermediate throw
 * event types derive from it. It mirrors tCatchEvent with the direction of data reversed.
 */
namespace BpmnUtils.Xml {
    
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.omg.org/spec/BPMN/20100524/MODEL")]
    public abstract class tThrowEvent : tEvent {
        
        private tDataInputAssociation[] dataInputAssociationField;
        
        private tEventDefinition[] itemsField;
        
        /// <summary>
        /// Each dataInputAssociation child is one entry, in document order, with no wrapper
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("dataInputAssociation")]
        public tDataInputAssociation[] dataInputAssociation {
            get {
                return this.dataInputAssociationField;
            }
            set {
                this.dataInputAssociationField = value;
            }
        }
        
        /// <summary>
        /// The same ten definition kinds as tCatchEvent, mapped both ways by element name; for
        /// example, an end event holding &lt;terminateEventDefinition/&gt; reads as a
        /// tTerminateEventDefinition in Items. Keep the two lists in step, since a definition class
        /// missing here cannot be written on a throw event and its element is dropped on read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("cancelEventDefinition", typeof(tCancelEventDefinition))]
        [System.Xml.Serialization.XmlElementAttribute("compensateEventDefinition", typeof(tCompensateEventDefinition))]
        [System.Xml.Serialization.XmlElementAttribute("conditionalEventDefinition", typeof(tConditionalEventDefinition))]
        [System.Xml.Serialization.XmlElementAttribute("errorEventDefinition", typeof(tErrorEventDefinition))]
        [System.Xml.Serialization.XmlElementAttribute("escalationEventDefinition", typeof(tEscalationEventDefinition))]
        [System.Xml.Serialization.XmlElementAttribute("linkEventDefinition", typeof(tLinkEventDefinition))]
        [System.Xml.Serialization.XmlElementAttribute("messageEventDefinition", typeof(tMessageEventDefinition))]
        [System.Xml.Serialization.XmlElementAttribute("signalEventDefinition", typeof(tSignalEventDefinition))]
        [System.Xml.Serialization.XmlElementAttribute("terminateEventDefinition", typeof(tTerminateEventDefinition))]
        [System.Xml.Serialization.XmlElementAttribute("timerEventDefinition", typeof(tTimerEventDefinition))]
        public tEventDefinition[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
