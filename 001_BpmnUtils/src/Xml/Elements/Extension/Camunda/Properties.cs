/*
 * Maps a Camunda properties extension element for XmlSerializer; the constructor starts an empty
 * list, so an element without property children never leaves it null.
 */
using System.Xml.Serialization;

namespace BpmnUtils.Xml.Elements.Extension.Camunda
{
    [XmlRoot(ElementName = "properties", Namespace = "http://camunda.org/schema/1.0/bpmn")]
    public class Properties
    {
        public Properties()
        {
            PropertiesList = new List<Property>();
        }

        [XmlElement(ElementName = "property", Namespace = "http://camunda.org/schema/1.0/bpmn")]
        public List<Property> PropertiesList { get; set; }
    }
}
