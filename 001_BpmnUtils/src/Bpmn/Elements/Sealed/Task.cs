namespace BpmnUtils.Bpmn.Elements.Sealed
{
    /// <summary>
    /// Represents an element Task of the BPMN model in a simulator.
    /// </summary>
    public sealed class Task : Activity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Task"/> class with the specified ID and name.
        /// </summary>
        /// <param name="id">The ID of the element.</param>
        /// <param name="name">The name of the element.</param>
        internal Task(string id, string name) : base(id, name)
        {

        }
    }
}
