/*
 * Writes the first page of a net as a semicolon-separated adjacency matrix. The header row, and
 * the first cell of each row, list place ids and then transition ids. A cell holds "1" when the
 * row element has an outgoing arc to the column element, and is empty otherwise. For a place P1
 * and a transition T1 joined by an arc from P1 to T1, the output is ";P1;T1;", then "P1;;1", then
 * "T1;;".
 */
using CpnUtils.Cpn.Elements.WorkspaceElements;
using CpnUtils.Cpn.Elements.WorkspaceElements.Cpnet.Page;
using CpnUtils.Cpn.IElements;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CpnUtils.Csv
{
    public abstract class CpnCsv
    {
        public static string Serialize(WorkspaceElements workspaceElements)
        {
            // First throws when the net has no pages. Any pages after the first are ignored.
            Page page = workspaceElements.Cpnet.Pages.First();

            StringBuilder csvFragment = new StringBuilder();
            csvFragment.Append(';');
            page.Places.ForEach((Place place) => csvFragment.Append(place.Id).Append(';'));
            page.Transitions.ForEach((Transition transition) => csvFragment.Append(transition.Id).Append(';'));


            List<IId> placesAndTransitions = new List<IId>();
            placesAndTransitions.AddRange(page.Places);
            placesAndTransitions.AddRange(page.Transitions);

            for (int i = 0; i < placesAndTransitions.Count; i++)
            {
                IId sourceElement = placesAndTransitions[i];

                csvFragment.Append(System.Environment.NewLine)
                    .Append(sourceElement.Id);

                for (int j = 0; j < placesAndTransitions.Count; j++)
                {
                    csvFragment.Append(';');

                    if (j == i) //Same element, no connection
                    {
                        continue;
                    }

                    var destinationElement = placesAndTransitions[j];
                    // This cast relies on every place and transition implementing IArcs.
                    IArcs sourceArcs = (IArcs)sourceElement;

                    // A place's outgoing arcs end at transitions and a transition's end at places,
                    // so the end compared with the column depends on what kind of element the row
                    // is.
                    bool sourceElementIsPlace = sourceElement.GetType() == typeof(Place);

                    Arc arc = sourceArcs.Outgoing.FirstOrDefault(
                            (Arc arc) => sourceElementIsPlace ?
                                arc.TransitionEnd.Id == destinationElement.Id :
                                arc.PlaceEnd.Id == destinationElement.Id
                        );

                    string isConnected = (arc == null) ? string.Empty : "1";

                    csvFragment.Append(isConnected);

                }
            }

            return csvFragment.ToString();
        }
    }
}
