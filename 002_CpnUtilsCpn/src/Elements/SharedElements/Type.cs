/*
 * Pairs a string id with an id element, which XML serialization writes as "id". Only code in the
 * same assembly can construct it.
 */
using CpnUtils.Cpn.IElements;
using System.Xml.Serialization;

namespace CpnUtils.Cpn.Elements.SharedElements
{
    public class Type : IId
    {
        internal Type(string id, Id idElement)
        {
            Id = id;
            IdElement = idElement;
        }
        public string Id { get; set; }

        [XmlElement("id")]
        public Id IdElement { get; set; }
    }
}
