/*
 * Describes a colour-set declaration: a string id, an id element, an optional layout, and enum
 * entries that each hold a list of id elements. Under XML serialization both lists are written as
 * repeated "enum" and "id" elements, without wrapper elements. Enums starts empty.
 */
using CpnUtils.Cpn.IElements;
using System.Collections.Generic;
using System.Xml.Serialization;
using CpnUtils.Cpn.Elements.SharedElements;

namespace CpnUtils.Cpn.Elements.WorkspaceElements.Cpnet.Globbox.Decls.Color
{
    public class Color : IDecls, IId
    {
        public Color(string id, Id idElement, Layout layout = null)
        {
            Id = id;
            IdElement = idElement;
            Layout = layout;
            Enums = new List<Enum>();
        }

        public string Id { get; set; }

        [XmlElement("id")]
        public Id IdElement { get; set; }

        [XmlElement("enum")]
        public List<Enum> Enums { get; set; }

        public Layout Layout { get; set; }
    }

    public class Enum
    {
        public Enum()
        {
            Ids = new List<Id>();
        }

        [XmlElement("id")]
        public List<Id> Ids { get; set; }
    }
}
