/*
 * Describes a variable declaration: a string id, a list of id elements that starts empty, and an
 * optional layout that defaults to null.
 */
using CpnUtils.Cpn.IElements;
using System.Collections.Generic;
using System.Xml.Serialization;
using CpnUtils.Cpn.Elements.SharedElements;

namespace CpnUtils.Cpn.Elements.WorkspaceElements.Cpnet.Globbox.Decls
{
    internal class Var : IDecls, IId
    {
        public Var(string id, Layout layout = null)
        {
            Id = id;
            Ids = new List<Id>();
            Layout = layout;
        }

        public string Id { get; set; }

        public List<Id> Ids { get; set; }

        public Layout Layout { get; set; }
    }
}
