using System.Text;
using BpmnUtils.Xml;
using Process = BpmnUtils.Bpmn.Elements.Sealed.Process;

namespace BpmnUtils.Tests;

/// <summary>
/// Writes BPMN text as Camunda Modeler does, around the content of one process, and reads it.
/// </summary>
public static class BpmnText
{
    public static string File(string processContent) =>
        "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
        "<bpmn:definitions xmlns:bpmn=\"http://www.omg.org/spec/BPMN/20100524/MODEL\" xmlns:camunda=\"http://camunda.org/schema/1.0/bpmn\" id=\"Definitions_1\" targetNamespace=\"http://bpmn.io/schema/bpmn\" exporter=\"Camunda Modeler\">" +
        "<bpmn:process id=\"Process_1\" name=\"Orders\" isExecutable=\"true\">" + processContent + "</bpmn:process></bpmn:definitions>";

    public static Process Read(string processContent) => ReadFile(File(processContent));

    public static Process ReadFile(string text) => BpmnXml.DeserializeProcess(new MemoryStream(Encoding.UTF8.GetBytes(text)));

    /// <summary>
    /// Process content from nodes ("kind id inner-xml", separated by ';') and flows ("from>to",
    /// separated by spaces); each node lists its incoming and outgoing flows, as the modeler writes.
    /// </summary>
    public static string Nodes(string nodes, string flows)
    {
        var flowList = flows.Split(' ', StringSplitOptions.RemoveEmptyEntries)
            .Select((flow, i) => (Id: "Flow_" + i, From: flow.Split('>')[0], To: flow.Split('>')[1])).ToList();
        var xml = new StringBuilder();
        foreach (var node in nodes.Split(';', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries))
        {
            var parts = node.Split(' ', 3);
            xml.Append($"<bpmn:{parts[0]} id=\"{parts[1]}\" name=\"{parts[1]}\">");
            flowList.Where(f => f.To == parts[1]).ToList().ForEach(f => xml.Append($"<bpmn:incoming>{f.Id}</bpmn:incoming>"));
            flowList.Where(f => f.From == parts[1]).ToList().ForEach(f => xml.Append($"<bpmn:outgoing>{f.Id}</bpmn:outgoing>"));
            xml.Append(parts.Length > 2 ? parts[2] : "").Append($"</bpmn:{parts[0]}>");
        }
        flowList.ForEach(f => xml.Append($"<bpmn:sequenceFlow id=\"{f.Id}\" sourceRef=\"{f.From}\" targetRef=\"{f.To}\" />"));
        return xml.ToString();
    }
}
