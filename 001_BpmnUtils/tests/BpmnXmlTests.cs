/*
 * Checks the path from BPMN text to the process model and on to CSV. OrderProcess is read through
 * BpmnText, and its nodes, flows and data associations are compared; then the same process is
 * written as an adjacency matrix. InvalidFiles feeds malformed variants through the same
 * read-and-write path, and each must fail with an InvalidDataException that carries an exact
 * message. The helpers build the camunda extension markup that holds data association quantities.
 */
using BpmnUtils.Bpmn.Elements;
using BpmnUtils.Bpmn.Elements.Sealed;
using BpmnUtils.Csv;

namespace BpmnUtils.Tests;

public class BpmnXmlTests
{
    /// <summary>
    /// Wraps one camunda quantity property in extensionElements, the place quantities are read
    /// from; Quantity("2") on In_1 is what makes input.Quantity equal 2 below.
    /// </summary>
    private static string Quantity(string value) =>
        $"<bpmn:extensionElements><camunda:properties><camunda:property name=\"quantity\" value=\"{value}\" /></camunda:properties></bpmn:extensionElements>";

    /// <summary>
    /// Start, a task that reads the store, an exclusive split (one named flow) and join, a task that
    /// writes the store, end.
    /// </summary>
    public static readonly string OrderProcess = $"""
        <bpmn:startEvent id="Start" name="Order received"><bpmn:outgoing>Flow_1</bpmn:outgoing></bpmn:startEvent>
        <bpmn:task id="Take" name="Take order">
          <bpmn:incoming>Flow_1</bpmn:incoming>
          <bpmn:outgoing>Flow_2</bpmn:outgoing>
          <bpmn:property id="Property_1" name="__targetRef_placeholder" />
          <bpmn:dataInputAssociation id="In_1">{Quantity("2")}<bpmn:sourceRef>Stock</bpmn:sourceRef><bpmn:targetRef>Property_1</bpmn:targetRef></bpmn:dataInputAssociation>
        </bpmn:task>
        <bpmn:exclusiveGateway id="Split"><bpmn:incoming>Flow_2</bpmn:incoming><bpmn:outgoing>Flow_3</bpmn:outgoing><bpmn:outgoing>Flow_4</bpmn:outgoing></bpmn:exclusiveGateway>
        <bpmn:task id="Card" name="Pay by card"><bpmn:incoming>Flow_3</bpmn:incoming><bpmn:outgoing>Flow_5</bpmn:outgoing></bpmn:task>
        <bpmn:task id="Cash" name="Pay in cash"><bpmn:incoming>Flow_4</bpmn:incoming><bpmn:outgoing>Flow_6</bpmn:outgoing></bpmn:task>
        <bpmn:exclusiveGateway id="Join"><bpmn:incoming>Flow_5</bpmn:incoming><bpmn:incoming>Flow_6</bpmn:incoming><bpmn:outgoing>Flow_7</bpmn:outgoing></bpmn:exclusiveGateway>
        <bpmn:task id="Pack" name="Pack goods">
          <bpmn:incoming>Flow_7</bpmn:incoming>
          <bpmn:outgoing>Flow_8</bpmn:outgoing>
          <bpmn:dataOutputAssociation id="Out_1">{Quantity("4")}<bpmn:targetRef>Stock</bpmn:targetRef></bpmn:dataOutputAssociation>
        </bpmn:task>
        <bpmn:endEvent id="End" name="Done"><bpmn:incoming>Flow_8</bpmn:incoming></bpmn:endEvent>
        <bpmn:dataStoreReference id="Stock" name="Stock" />
        <bpmn:sequenceFlow id="Flow_1" sourceRef="Start" targetRef="Take" />
        <bpmn:sequenceFlow id="Flow_2" sourceRef="Take" targetRef="Split" />
        <bpmn:sequenceFlow id="Flow_3" name="3" sourceRef="Split" targetRef="Card" />
        <bpmn:sequenceFlow id="Flow_4" sourceRef="Split" targetRef="Cash" />
        <bpmn:sequenceFlow id="Flow_5" sourceRef="Card" targetRef="Join" />
        <bpmn:sequenceFlow id="Flow_6" sourceRef="Cash" targetRef="Join" />
        <bpmn:sequenceFlow id="Flow_7" sourceRef="Join" targetRef="Pack" />
        <bpmn:sequenceFlow id="Flow_8" sourceRef="Pack" targetRef="End" />
        """;

    [Fact]
    public void DeserializeProcess_ReadsTheProcessOfTheFile()
    {
        // Read wraps the content in a definitions element and a process with id Process_1 and name
        // Orders, the values checked next.
        var process = BpmnText.Read(OrderProcess);

        Assert.Equal(("Process_1", "Orders"), (process.Id, process.Name));
        // Items holds nodes, the store and sequence flows, so only the first nine keys are
        // compared. The expected order puts Stock first even though the file lists it last, so
        // this pins the order the model assigns.
        Assert.Equal(["Stock", "Start", "End", "Take", "Card", "Cash", "Pack", "Split", "Join"], process.Items.Keys.Take(9));
        Assert.Equal(8, process.SequenceFlows.Count());
        Assert.IsType<ExclusiveGateway>(process.Items["Split"]);
        Assert.Equal("Take order", process.Items["Take"].Name);
        // Split's flows follow the order of its outgoing elements: Flow_3 to Card, then Flow_4 to
        // Cash.
        Assert.Equal(["Card", "Cash"], ((FlowNode)process.Items["Split"]).Outgoing.Select(flow => flow.DestinationFlowNode.Id));
        Assert.Equal(["Card", "Cash"], ((FlowNode)process.Items["Join"]).Incoming.Select(flow => flow.SourceFlowNode.Id));
        Assert.Equal("3", process.Items["Flow_3"].Name);
        var take = (Activity)process.Items["Take"];
        // Same rather than Equal: the flow's source must be the very start event object, so flows
        // link the model's own nodes.
        Assert.Same(process.StartEvent, take.Incoming.Single().SourceFlowNode);
        Assert.Equal("Split", take.Outgoing.Single().DestinationFlowNode.Id);
        var input = Assert.Single(take.DataInputAssociations);
        Assert.Empty(take.DataOutputAssociations);
        // The input's source is the store named in sourceRef, and 2 comes from its quantity
        // property; its targetRef Property_1 is not checked.
        Assert.Equal(("In_1", "Stock", 2), (input.Id, input.SourceDataStoreReference.Id, input.Quantity));
        var output = Assert.Single(((Activity)process.Items["Pack"]).DataOutputAssociations);
        Assert.Equal(("Out_1", "Stock", 4), (output.Id, output.TargetDataStoreReference.Id, output.Quantity));
    }

    [Fact]
    public void Serialize_WritesTheProcessAsAdjacencyMatrix()
    {
        var csv = BpmnCsv.Serialize(BpmnText.Read(OrderProcess));

        // Rows and columns list the nodes, then the store, in one order. A cell holds 1 for an
        // unnamed flow, the flow name for a named flow, and the quantity for a data association.
        // For example, Split;;;;3;1 is Split to Card through Flow_3, named 3, and Split to Cash;
        // Pack to Stock holds the output quantity 4, and Stock to Take holds the input quantity 2.
        Assert.Equal(string.Join(Environment.NewLine,
            ";Start;End;Take;Card;Cash;Pack;Split;Join;Stock;",
            "Start;;;1;;;;;;;",
            "End;;;;;;;;;;",
            "Take;;;;;;;1;;;",
            "Card;;;;;;;;1;;",
            "Cash;;;;;;;;1;;",
            "Pack;;1;;;;;;;4;",
            "Split;;;;3;1;;;;;",
            "Join;;;;;;1;;;;",
            "Stock;;;2;;;;;;"), csv);
    }

    /// <summary>
    /// Turns each "name:value" string into one camunda property inside a single camunda:properties
    /// block; Properties("quantity:1.5") gives the name quantity and the value 1.5.
    /// </summary>
    private static string Properties(params string[] properties) =>
        "<camunda:properties>" + string.Concat(properties.Select(p => $"<camunda:property name=\"{p.Split(':')[0]}\" value=\"{p.Split(':')[1]}\" />")) + "</camunda:properties>";

    /// <summary>
    /// Builds a process S, T, E in which T writes to Store through Out_1 with the given extension
    /// content; Nodes numbers the flows Flow_0 (S to T) and Flow_1 (T to E).
    /// </summary>
    private static string WithOutput(string extensions) => BpmnText.File(BpmnText.Nodes(
        "startEvent S; task T <bpmn:dataOutputAssociation id=\"Out_1\"><bpmn:extensionElements>" + extensions + "</bpmn:extensionElements><bpmn:targetRef>Store</bpmn:targetRef></bpmn:dataOutputAssociation>; endEvent E; dataStoreReference Store",
        "S>T T>E"));

    /// <summary>
    /// Pairs each file text with its expected message. The ref cases edit a generated file:
    /// sourceRef="S" occurs only on Flow_0 and targetRef="E" only on Flow_1, so each message names
    /// that flow. The first case has no process element, and the second leaves a task element
    /// unclosed.
    /// </summary>
    public static TheoryData<string, string> InvalidFiles => new()
    {
        { "<bpmn:definitions xmlns:bpmn=\"http://www.omg.org/spec/BPMN/20100524/MODEL\"><bpmn:collaboration id=\"C\" /></bpmn:definitions>", "Xml file is not valid - tag bpmn:process not found!" },
        { BpmnText.File("<bpmn:task id=\"T\">"), "Xml file is not valid" },
        { BpmnText.File(BpmnText.Nodes("startEvent S; task T; endEvent E", "S>T T>E")).Replace("sourceRef=\"S\"", "sourceRef=\"Nowhere\""), "sourceRef 'Nowhere' of the flow Flow_0 is invalid" },
        { BpmnText.File(BpmnText.Nodes("startEvent S; task T; endEvent E", "S>T T>E")).Replace("targetRef=\"E\"", "targetRef=\"Nowhere\""), "targetRef 'Nowhere' of the flow Flow_1 is invalid" },
        { BpmnText.File(BpmnText.Nodes("startEvent S; task T <bpmn:dataInputAssociation id=\"In_1\"><bpmn:sourceRef>Store</bpmn:sourceRef></bpmn:dataInputAssociation>; endEvent E; dataStoreReference Store", "S>T T>E")),
            "Data Association with id In_1 must have one extension property with name 'quantity'" },
        { WithOutput("<camunda:inputOutput />"), "Data Association with id Out_1 must have one extension property with name 'quantity'" },
        { WithOutput(Properties("quantity:1", "quantity:2")), "Data Association with id Out_1 must have one extension property with name 'quantity'" },
        { WithOutput(Properties(" :1")), "Data Association with id Out_1 has empty extention property name" },
        { WithOutput(Properties("quantity: ")), "Data Association with id Out_1 has empty extention property value" },
        { WithOutput(Properties("quantity:1") + Properties("quantity:1")), "Tag has more than one camunda:properties tags" },
        { WithOutput(Properties("quantity:1.5")), "'1.5' is not valid value for 'quantity' property" },
    };

    [Theory]
    [MemberData(nameof(InvalidFiles))]
    public void DeserializeProcess_RefusesAnInvalidFile(string text, string message)
    {
        // A quantity is read where it is used, so the file is also written as CSV.
        var e = Assert.Throws<InvalidDataException>(() => BpmnCsv.Serialize(BpmnText.ReadFile(text)));

        // Messages are compared in full, so any change in their wording breaks these cases.
        Assert.Equal(message, e.Message);
    }
}
