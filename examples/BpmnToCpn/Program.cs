using BpmnUtils.Csv;
using BpmnUtils.Xml;
using CpnUtils.Cpn;
using CpnUtils.Csv;

// Reads the .bpmn file given as the argument and prints the process and its net as matrices.
try
{
    using var stream = File.OpenRead(args[0]);
    var process = BpmnXml.DeserializeProcess(stream);

    Console.WriteLine("BPMN matrix:");
    Console.WriteLine(BpmnCsv.Serialize(process));
    Console.WriteLine();
    Console.WriteLine("CPN matrix:");
    Console.WriteLine(CpnCsv.Serialize(new CpnGraph().ConvertFromBpmnProcess(process)));
    return 0;
}
catch (InvalidDataException e)
{
    Console.Error.WriteLine(e.Message);
    return 1;
}
