/*
 * Converts small BPMN processes to a coloured Petri net and checks its shape: each task and
 * gateway becomes a transition, start and end become places keeping their BPMN id, and each flow
 * between two transitions gets its own place. It also checks the CSV matrix from CpnCsv and that a
 * start wired straight to the end is refused.
 */
using BpmnUtils.Tests;
using CpnUtils.Cpn;
using CpnUtils.Csv;

namespace CpnUtils.Tests;

public class CpnGraphTests
{
    [Fact]
    public void ConvertFromBpmnProcess_LinksTheTransitionsOfTasksAndGatewaysThroughBetweenPlaces()
    {
        var process = BpmnText.Read(BpmnText.Nodes(
            "startEvent S; exclusiveGateway X1; task A; task B; exclusiveGateway X2; parallelGateway P1; task C; task D; parallelGateway P2; inclusiveGateway I1; task E; task F; inclusiveGateway I2; endEvent End",
            "S>X1 X1>A X1>B A>X2 B>X2 X2>P1 P1>C P1>D C>P2 D>P2 P2>I1 I1>E I1>F E>I2 F>I2 I2>End"));

        var page = Assert.Single(new CpnGraph().ConvertFromBpmnProcess(process).Cpnet.Pages);

        string[] transitions = ["X1", "A", "B", "X2", "P1", "C", "D", "P2", "I1", "E", "F", "I2"];
        Assert.Equal(transitions.Order(), page.Transitions.Select(transition => transition.Name).Order());
        Assert.Equal("S", page.Start.BpmnId);
        Assert.Empty(page.Start.Incoming);
        Assert.Equal("X1", page.Start.Outgoing.Single().TransitionEnd.Name);
        var end = Assert.Single(page.Places, place => place.BpmnId == "End");
        Assert.Equal("I2", end.Incoming.Single().TransitionEnd.Name);
        Assert.Empty(end.Outgoing);

        // Each join is fed once from each branch: one between place for every flow between two transitions.
        string[] between = ["X1_A", "X1_B", "A_X2", "B_X2", "X2_P1", "P1_C", "P1_D", "C_P2", "D_P2", "P2_I1", "I1_E", "I1_F", "E_I2", "F_I2"];
        // Between places are told apart from start and end by a null BpmnId; their names carry the
        // two transitions they link, e.g. "between_X1_A".
        var betweenPlaces = page.Places.Where(place => place.BpmnId == null).ToList();
        Assert.Equal(between.Select(link => "between_" + link).Order(), betweenPlaces.Select(place => place.Name).Order());
        foreach (var place in betweenPlaces)
        {
            // "between_X1_A" splits into ["between", "X1", "A"], so index 1 feeds the place and
            // index 2 is fed by it; this holds only while BPMN ids contain no underscore.
            var ends = place.Name.Split('_');
            Assert.Equal(ends[1], place.Incoming.Single().TransitionEnd.Name);
            Assert.Equal(ends[2], place.Outgoing.Single().TransitionEnd.Name);
        }
        // One arc leaves the start, one enters the end, and each of the 14 between places has one
        // in and one out: 2 + 2 * 14 = 30.
        Assert.Equal(2 + 2 * between.Length, page.Arcs.Count);
    }

    [Fact]
    public void Serialize_WritesTheNetAsMatrixOfPlacesAndTransitions()
    {
        var process = BpmnText.Read(BpmnText.Nodes(
            "startEvent S; parallelGateway P1; task A; task B; parallelGateway P2; endEvent End", "S>P1 P1>A P1>B A>P2 B>P2 P2>End"));

        // Rows and columns list places first, then transitions, by net id; a 1 marks an arc from
        // the row's element to the column's, so row ID2 (start) has 1 under ID3 (P1). Ids come
        // from one running sequence, so they follow the order in which elements are created.
        var csv = CpnCsv.Serialize(new CpnGraph().ConvertFromBpmnProcess(process));

        // Places: start ID2, between_P1_A ID6, between_P1_B ID10, between_A_P2 ID14, between_B_P2 ID17,
        // end ID20; transitions: P1 ID3, A ID5, B ID9, P2 ID13.
        Assert.Equal(string.Join(Environment.NewLine,
            ";ID2;ID6;ID10;ID14;ID17;ID20;ID3;ID5;ID9;ID13;",
            "ID2;;;;;;;1;;;",
            "ID6;;;;;;;;1;;",
            "ID10;;;;;;;;;1;",
            "ID14;;;;;;;;;;1",
            "ID17;;;;;;;;;;1",
            "ID20;;;;;;;;;;",
            "ID3;;1;1;;;;;;;",
            "ID5;;;;1;;;;;;",
            "ID9;;;;;1;;;;;",
            "ID13;;;;;;1;;;;"), csv);
    }

    [Fact]
    public void ConvertFromBpmnProcess_RefusesAStartThatLeadsStraightToTheEnd()
    {
        var process = BpmnText.Read(BpmnText.Nodes("startEvent S; endEvent End", "S>End"));

        var e = Assert.Throws<InvalidDataException>(() => new CpnGraph().ConvertFromBpmnProcess(process));
        Assert.Equal("BPMN diagram with only start and end is not allowed", e.Message);
    }
}
