/*
 * Maps one Camunda property element for XmlSerializer, reading its name and value from the XML
 * attributes of the same names.
 */
using System.Xml.Serialization;

namespace BpmnUtils.Xml.Elements.Extension.Camunda
{
    [XmlRoot(ElementName = "property", Namespace = "http://camunda.org/schema/1.0/bpmn")]
    public sealed class Property
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "value")]
        public string Value { get; set; }
    }
}
