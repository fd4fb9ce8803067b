/*
 * Holds a net's pages and global declaration box, plus the IdSequenceGenerator that Page and the
 * BPMN conversion draw ids from. The generator is get-only, so it cannot be swapped out, while
 * Pages and Globbox can be replaced.
 */
using System.Collections.Generic;
using CpnUtils.Cpn.Data.Helpers;
using CpnUtils.Cpn.Elements.WorkspaceElements.Cpnet.Globbox;
using CpnUtils.Cpn.Elements.WorkspaceElements.Cpnet.Page;

namespace CpnUtils.Cpn.Elements.WorkspaceElements.Cpnet
{
    public sealed class Cpnet
    {
        internal Cpnet()
        {
            IdSequenceGenerator = new IdSequenceGenerator();
            Pages = new List<Page.Page>();
            Globbox = new Globbox.Globbox();
        }

        public IdSequenceGenerator IdSequenceGenerator { get; }
        public Globbox.Globbox Globbox { get; set; }
        public List<Page.Page> Pages { get; set; }
    }
}
