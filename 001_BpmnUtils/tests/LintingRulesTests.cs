/*
 * Checks that reading a BPMN process refuses a broken one with an InvalidDataException whose
 * message holds one line per failed rule, in a fixed order. Inputs are built from
 * semicolon-separated nodes ("type Id", optionally followed by inner XML) and space-separated
 * "From>To" flows.
 */
namespace BpmnUtils.Tests;

public class LintingRulesTests
{
    /// <summary>
    /// Empty entries are dropped, so a trailing or blank line in the message does not count as a
    /// rule line.
    /// </summary>
    private static string[] Lines(Exception e) => e.Message.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

    [Fact]
    public void DeserializeProcess_ThrowsOneExceptionWithEveryFailingRuleOnALine()
    {
        // Four rules fail at once: a user task, a terminate end event (so there is also no blank
        // end event) and an unconnected data store. All four must come back in one exception, not
        // just the first.
        var e = Assert.Throws<InvalidDataException>(() => BpmnText.Read(BpmnText.Nodes(
            "startEvent S; userTask T; endEvent E <bpmn:terminateEventDefinition id=\"Def_1\" />; dataStoreReference Store", "S>T T>E")));

        Assert.Equal(
            ["Process contains disallowed type UserTask (1x)", "Only blank end event is allowed (1x)", "Process is missing end event", "Process contains disconnected elements (1x)"],
            Lines(e));
    }

    /// <summary>
    /// Expected lines are joined with '|' because attribute data must be one constant string; a
    /// timer start, for example, yields both "Only blank start event" and "missing start event".
    /// </summary>
    [Theory]
    [InlineData("startEvent S; serviceTask T; endEvent E", "S>T T>E", "Process contains disallowed type ServiceTask (1x)")]
    [InlineData("startEvent S <bpmn:timerEventDefinition id=\"Def_1\" />; task T; endEvent E", "S>T T>E", "Only blank start event is allowed (1x)|Process is missing start event")]
    [InlineData("startEvent S; task T; endEvent E <bpmn:messageEventDefinition id=\"Def_1\" />", "S>T T>E", "Only blank end event is allowed (1x)|Process is missing end event")]
    [InlineData("startEvent S; startEvent S2; task T; endEvent E", "S>T S2>T T>E", "Process has multiple blank start events (2x)")]
    [InlineData("startEvent S; parallelGateway G; task T; endEvent E", "S>G G>T T>E", "Process has superfluous gateway (1x)")]
    [InlineData("startEvent S; task T; endEvent E; endEvent E2", "S>T T>E T>E2", "Flow splits implicitly in the process (1x)")]
    [InlineData("startEvent S; exclusiveGateway G1; task A; task B; inclusiveGateway G2; endEvent E; endEvent E2", "S>G1 G1>A G1>B A>G2 B>G2 G2>E G2>E2", "Gateway that forks and joins (1x)")]
    [InlineData("startEvent S; exclusiveGateway G; task T; endEvent E", "S>G G>T G>T T>E", "Process contains duplicated flows (1x)| - Duplicated flow from G to T (2)")]
    [InlineData("startEvent S; exclusiveGateway G; task T; task Dead; endEvent E", "S>G G>T G>Dead T>E", "Process contains disconnected elements (1x)")]
    [InlineData("startEvent S; task T; endEvent E; dataStoreReference Store", "S>T T>E", "Process contains disconnected elements (1x)")]
    public void DeserializeProcess_RefusesAProcessThatBreaksARule(string nodes, string flows, string messages)
    {
        var e = Assert.Throws<InvalidDataException>(() => BpmnText.Read(BpmnText.Nodes(nodes, flows)));

        Assert.Equal(messages.Split('|'), Lines(e));
    }
}
