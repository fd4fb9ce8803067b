/*
 * Converts a BPMN process into a one-page coloured Petri net by walking the process breadth-first
 * from its start event. The queue carries each node together with the node whose outgoing flow
 * reached it. A node's successors are queued only on its first visit, but the node is mapped on
 * every visit, so each incoming flow adds one link. Start and end events become places, tasks and
 * gateways become transitions, and a link from a transition to a following transition runs through
 * a new place. Every id comes from the net's shared generator, so the order of mapping decides the
 * ids.
 */
using BpmnUtils.Bpmn.Elements;
using BpmnUtils.Bpmn.Elements.Sealed;
using DefaultLists = CpnUtils.Cpn.Data.DefaultLists;
using Sealed = BpmnUtils.Bpmn.Elements.Sealed;
using CpnUtils.Cpn.Data.Helpers;
using CpnUtils.Cpn.Elements.WorkspaceElements;
using CpnUtils.Cpn.Elements.WorkspaceElements.Cpnet.Page;
using System.Collections.Generic;
using System.Linq;

namespace CpnUtils.Cpn
{
    public partial class CpnGraph
    {
        public CpnGraph()
        {
        }

        /// <summary>
        /// Returns a new workspace whose net has one page. The start event is dequeued first, so
        /// page.Start exists before any successor needs it. A predecessor is mapped in the same
        /// iteration that queues its successors, so its transition can already be found by BPMN id
        /// when they are dequeued.
        /// </summary>
        public WorkspaceElements ConvertFromBpmnProcess(Process process)
        {
            WorkspaceElements workspaceElements = new WorkspaceElements();
            Page page = new Page(workspaceElements.Cpnet);

            workspaceElements.Cpnet.Pages.Add(page);

            // Each queued node travels with the node whose outgoing flow queued it.
            Queue<(FlowNode, FlowNode)> flowElementsQueue = new Queue<(FlowNode, FlowNode)>();
            // Holds the ids of nodes whose outgoing flows have been queued. Checking it queues
            // each node's successors once, which also ends the walk on cycles.
            HashSet<string> exploredNodes = new HashSet<string>();

            flowElementsQueue.Enqueue((process.StartEvent, null));

            while (flowElementsQueue.Count > 0)
            {
                (FlowNode actualFlowNode, FlowNode previousFlowNode) = flowElementsQueue.Dequeue();
                // The node is linked from the transition of the node that queued it, or from the
                // start place (null) when that node has no transition, such as the start event.
                Transition actualTransition = page.Transitions.FirstOrDefault(transition => transition.BpmnId == previousFlowNode?.Id);

                bool isActualFlowNodeExplored = exploredNodes.Contains(actualFlowNode.Id);

                if (!isActualFlowNodeExplored)
                {
                    AddNextElementsToQueue(flowElementsQueue, actualFlowNode);
                    exploredNodes.Add(actualFlowNode.Id);
                }

                // This runs for explored nodes too. The element made on the first visit is reused
                // and only the link from this predecessor is added, so a node with two incoming
                // flows gets one transition and two links.
                MapActualFlowNode(isActualFlowNodeExplored, actualTransition, page, actualFlowNode);
            }


            return workspaceElements;
        }

        /// <summary>
        /// Dispatches on the node's runtime type. Any other type throws NotImplementedException,
        /// which stops the whole conversion.
        /// </summary>
        private void MapActualFlowNode(bool isActualFlowNodeExplored, Transition actualTransition, Page page, FlowNode actualFlowNode)
        {
            switch (actualFlowNode)
            {
                case StartEvent startEvent:
                    MapStartEvent(page, startEvent);
                    break;
                case EndEvent endEvent:
                    MapEndEvent(isActualFlowNodeExplored, actualTransition, page, endEvent);
                    break;
                case Sealed.Task task:
                    MapTask(isActualFlowNodeExplored, actualTransition, page, task);
                    break;
                case Sealed.ExclusiveGateway exclusiveGateway:
                    MapExclusiveGateway(isActualFlowNodeExplored, actualTransition, page, exclusiveGateway);
                    break;
                case Sealed.ParallelGateway parallelGateway:
                    MapParallelGateway(isActualFlowNodeExplored, actualTransition, page, parallelGateway);
                    break;
                case Sealed.InclusiveGateway inclusiveGateway:
                    MapInclusiveGateway(isActualFlowNodeExplored, actualTransition, page, inclusiveGateway);
                    break;
                default:
                    throw new System.NotImplementedException($"BPMN element of type {actualFlowNode.GetType()} is not supported");

            }
        }

        /// <summary>
        /// A parallel gateway maps as an exclusive one: one transition, linked like the others.
        /// </summary>
        private void MapParallelGateway(bool isActualFlowNodeExplored, Transition actualTransition, Page page, Sealed.ParallelGateway parallelGateway)
            => MapExclusiveGateway(isActualFlowNodeExplored, actualTransition, page, parallelGateway);

        /// <summary>
        /// An inclusive gateway maps as an exclusive one: one transition, linked like the others.
        /// </summary>
        private void MapInclusiveGateway(bool isActualFlowNodeExplored, Transition actualTransition, Page page, Sealed.InclusiveGateway inclusiveGateway)
            => MapExclusiveGateway(isActualFlowNodeExplored, actualTransition, page, inclusiveGateway);

        /// <summary>
        /// Maps a gateway to one transition named after it and links it from the predecessor. It
        /// takes Gateway so that the parallel and inclusive mappers can share it.
        /// </summary>
        private void MapExclusiveGateway(bool isActualFlowNodeExplored, Transition actualTransition, Page page, Gateway exclusiveGateway)
        {
            IdSequenceGenerator sequenceGenerator = page.Cpnet.IdSequenceGenerator;

            // On a later visit, the transition made on the first visit is found by BPMN id instead
            // of being created again.
            Transition newExclusiveGatewayTransition = isActualFlowNodeExplored ?
                page.Transitions.First(transition => transition.BpmnId == exclusiveGateway.Id)
                : new Transition(sequenceGenerator.GetNextId(), exclusiveGateway.Name, exclusiveGateway.Id);

            if (!isActualFlowNodeExplored)
            {
                page.Transitions.Add(newExclusiveGatewayTransition);
            }

            // A null transition means the predecessor had none, as with the start event. The arc
            // then comes straight from the start place, with no joining place.
            if (actualTransition == null)
            {
                page.AddArc(new Arc(sequenceGenerator.GetNextId(), DefaultLists.ArcOrientation.PlaceToTransition, newExclusiveGatewayTransition, page.Start));
            }
            else
            {
                // The joining place is named after both ends. For example, a predecessor named
                // "Check" and a gateway named "Ok?" give "between_Check_Ok?". It takes its id
                // before its two arcs take theirs.
                Place between = new Place(sequenceGenerator.GetNextId(), "between_" + actualTransition.Name + "_" + exclusiveGateway.Name);
                page.Places.Add(between);
                page.AddArc(new Arc(sequenceGenerator.GetNextId(), DefaultLists.ArcOrientation.TransitionToPlace, actualTransition, between));
                page.AddArc(new Arc(sequenceGenerator.GetNextId(), DefaultLists.ArcOrientation.PlaceToTransition, newExclusiveGatewayTransition, between));
            }
        }

        /// <summary>
        /// Maps a task the same way as a gateway: one transition, reused on later visits, joined to
        /// the predecessor's transition through a new place or linked straight from the start
        /// place.
        /// </summary>
        private void MapTask(bool isActualFlowNodeExplored, Transition actualTransition, Page page, Sealed.Task task)
        {
            IdSequenceGenerator sequenceGenerator = page.Cpnet.IdSequenceGenerator;

            Transition taskTransition = isActualFlowNodeExplored ?
                page.Transitions.First(transition => transition.BpmnId == task.Id)
                : new Transition(sequenceGenerator.GetNextId(), task.Name, task.Id);

            if (!isActualFlowNodeExplored)
            {
                page.Transitions.Add(taskTransition);
            }

            if (actualTransition == null)
            {
                page.AddArc(new Arc(sequenceGenerator.GetNextId(), DefaultLists.ArcOrientation.PlaceToTransition, taskTransition, page.Start));
            }
            else
            {
                Place between = new Place(sequenceGenerator.GetNextId(), "between_" + actualTransition.Name + "_" + task.Name);
                page.Places.Add(between);
                page.AddArc(new Arc(sequenceGenerator.GetNextId(), DefaultLists.ArcOrientation.TransitionToPlace, actualTransition, between));
                page.AddArc(new Arc(sequenceGenerator.GetNextId(), DefaultLists.ArcOrientation.PlaceToTransition, taskTransition, between));
            }
        }

        /// <summary>
        /// Queues the target of each outgoing flow, paired with this node, in the order of
        /// Outgoing. That order sets the walk and so the ids handed out.
        /// </summary>
        private void AddNextElementsToQueue(Queue<(FlowNode, FlowNode)> flowElementsQueue, FlowNode actualFlowNode)
        {
            actualFlowNode.Outgoing.
                ForEach(sequenceFlow => flowElementsQueue.Enqueue((sequenceFlow.DestinationFlowNode, actualFlowNode)));
        }

        /// <summary>
        /// Creates the start place and records it as page.Start, which later mappings link from.
        /// </summary>
        private void MapStartEvent(Page page, StartEvent startEvent)
        {
            IdSequenceGenerator sequenceGenerator = page.Cpnet.IdSequenceGenerator;

            Place start = new Place(sequenceGenerator.GetNextId(), startEvent.Name, startEvent.Id);
            page.Places.Add(start);
            page.Start = start;
        }

        /// <summary>
        /// Maps an end event to a place, created on the first visit and found by BPMN id on later
        /// ones. It then adds an arc into that place from the predecessor's transition.
        /// </summary>
        private void MapEndEvent(bool isActualFlowNodeExplored, Transition actualTransition, Page page, EndEvent endEvent)
        {
            IdSequenceGenerator sequenceGenerator = page.Cpnet.IdSequenceGenerator;

            Place end = isActualFlowNodeExplored ?
                page.Places.First(place => place.BpmnId == endEvent.Id)
                : new Place(sequenceGenerator.GetNextId(), endEvent.Name, endEvent.Id);

            if (!isActualFlowNodeExplored)
            {
                page.Places.Add(end);
            }

            // With no predecessor transition there is nothing to draw an arc from, as when a start
            // event flows straight to the end.
            if (actualTransition == null)
            {
                throw new System.IO.InvalidDataException("BPMN diagram with only start and end is not allowed");
            }

            page.AddArc(new Arc(sequenceGenerator.GetNextId(), DefaultLists.ArcOrientation.TransitionToPlace, actualTransition, end));
        }
    }
}
