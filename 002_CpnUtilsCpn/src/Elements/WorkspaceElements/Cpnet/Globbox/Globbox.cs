/*
 * Holds a net's global declarations, such as Color and Var entries, in a list that starts empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using CpnUtils.Cpn.IElements;

namespace CpnUtils.Cpn.Elements.WorkspaceElements.Cpnet.Globbox
{
    public class Globbox
    {
        public Globbox()
        {
            Decls = new List<IDecls>();
        }

        public List<IDecls> Decls { get; set; }
    }
}
