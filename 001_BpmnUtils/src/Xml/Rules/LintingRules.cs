/*
 * Checks a deserialized BPMN process against a set of modelling rules. Each rule takes a tProcess
 * and returns null when the process passes, or otherwise a message naming the problem and how many
 * elements break it. ALL_RULES collects ten of these rules as delegates. Most rules filter
 * tProcess.Items by runtime type and count the incoming or outgoing flow id arrays. A null Items
 * collection or a null array is treated as empty.
 */
using System.Text;
using BpmnUtils.Xml;
using BpmnUtils.Xml.Rules;

namespace BpmnUtils.Xml.Rules
{
    /// <summary>
    /// The class holds no state apart from the read-only type list, so the rules can be called in
    /// any order.
    /// </summary>
    internal static class LintingRules
    {
        /// <summary>
        /// Types are matched by exact runtime type, so a subclass of a listed type is not treated
        /// as disallowed.
        /// </summary>
        private static readonly List<Type> DISALLOWED_TYPES = new()
        {
            typeof(tBoundaryEvent),
            typeof(tBusinessRuleTask),
            typeof(tCallActivity),
            typeof(tCollaboration),
            typeof(tDataObjectReference),
            typeof(tIntermediateCatchEvent),
            typeof(tIntermediateThrowEvent),
            typeof(tManualTask),
            typeof(tReceiveTask),
            typeof(tScriptTask),
            typeof(tSendTask),
            typeof(tServiceTask),
            typeof(tSubProcess),
            typeof(tTransaction),
            typeof(tUserTask),
            typeof(tComplexGateway)
        };

        /// <summary>
        /// None of these rules depends on another rule's result or on shared mutable state.
        /// </summary>
        internal static readonly List<Func<tProcess, string>> ALL_RULES = new()
        {
            CheckDisallowedTypes,
            CheckNoNonBlankEndEvent,
            CheckNoNonBlankStartEvent,
            CheckSingleBlankStartEvent,
            CheckBlankEndEventRequired,
            CheckNoSuperfluousGateway,
            CheckNoImplicitSplit,
            CheckNoGatewayJoinFork,
            CheckNoDuplicateSequenceFlows,
            CheckNoDisconnected
        };

        internal static string? CheckDisallowedTypes(tProcess tProcess)
        {
            // Items may be null; the null-conditional then gives null, which is replaced by an
            // empty sequence.
            var disallowedTypeGroups = tProcess.Items?
                .Where(element => DISALLOWED_TYPES.Any(type => type == element.GetType()))
                .GroupBy(element => element.GetType())
                ?? Enumerable.Empty<IGrouping<Type, tFlowElement>>();
            if (disallowedTypeGroups.Any())
            {
                StringBuilder stringBuilder = new();
                // Each disallowed type gives one line; for example, three user tasks produce
                // "Process contains disallowed type UserTask (3x)".
                disallowedTypeGroups.ToList().ForEach(group =>
                {
                    // Strips the leading "t" of the type name, e.g. "tUserTask" becomes "UserTask".
                    stringBuilder.AppendLine($"Process contains disallowed type {group.Key.Name[1..]} ({group.Count()}x)");
                });

                return stringBuilder.ToString();
            }

            return null;
        }

        internal static string? CheckNoNonBlankEndEvent(tProcess tProcess)
        {
            // Counts end events of exactly this type whose Items is not empty; an end event with a
            // null or empty Items counts as blank.
            int count = tProcess.Items?.Count(element
                => element.GetType() == typeof(tEndEvent)
                    && (((tEndEvent)element).Items?.Any() ?? false)) ?? 0;
            return (count > 0) ? $"Only blank end event is allowed ({count}x)" : null;
        }

        internal static string? CheckNoNonBlankStartEvent(tProcess tProcess)
        {
            int count = tProcess.Items?.Count(element
                => element.GetType() == typeof(tStartEvent)
                    && (((tStartEvent)element).Items?.Any() ?? false)) ?? 0;
            return (count > 0) ? $"Only blank start event is allowed ({count}x)" : null;
        }

        internal static string? CheckSingleBlankStartEvent(tProcess tProcess)
        {
            // Counts blank start events only. Two or more give the "multiple" message, none gives
            // "missing", and exactly one passes. Non-blank start events are left to
            // CheckNoNonBlankStartEvent.
            int count = tProcess.Items?.Count(element
                => element.GetType() == typeof(tStartEvent)
                    && !(((tStartEvent)element).Items?.Any() ?? false)) ?? 0;
            return (count > 1) ? $"Process has multiple blank start events ({count}x)" : (count == 0) ? "Process is missing start event" : null;
        }

        internal static string? CheckBlankEndEventRequired(tProcess tProcess)
        {
            // The rule passes as soon as one blank end event exists; extra blank end events are
            // allowed.
            int count = tProcess.Items?.Count(element
                => element.GetType() == typeof(tEndEvent)
                    && !(((tEndEvent)element).Items?.Any() ?? false)) ?? 0;
            return (count == 0) ? $"Process is missing end event" : null;
        }

        internal static string? CheckConditionalFlows(tProcess tProcess)
        {
            return null;
        }

        internal static string? CheckNoFakeJoin(tProcess tProcess)
        {
            // IsSubclassOf leaves out the base tTask and tEvent types themselves, so only derived
            // task and event types are checked for more than one incoming flow.
            int count = tProcess.Items?
                .Where(element => element.GetType().IsSubclassOf(typeof(tTask)) || element.GetType().IsSubclassOf(typeof(tEvent)))
                .Select(element => element as tFlowNode)
                .Count(task => (task.incoming?.Length ?? 0) > 1) ?? 0;

            return (count > 0) ? $"Incoming flows do not join ({count}x)" : null;
        }

        internal static string? CheckLabelRequired(tProcess tProcess)
        {
            return null;
        }

        internal static string? CheckNoDisconnected(tProcess tProcess)
        {
            var count = 0;

            // Tasks, including the plain tTask, and gateways count as disconnected when either
            // side has no flow; for example, a task with one incoming flow and no outgoing flow
            // counts once.
            count += tProcess.Items?
                .Where(element => typeof(tTask).IsAssignableFrom(element.GetType()) || element.GetType().IsSubclassOf(typeof(tGateway)))
                .Select(element => element as tFlowNode)
                .Count(flowNode => (flowNode.incoming?.Length ?? 0) == 0 || (flowNode.outgoing?.Length ?? 0) == 0) ?? 0;
            // Every other flow node, such as an event, counts only when it has neither incoming
            // nor outgoing flows. A start event with only outgoing flows, or an end event with
            // only incoming flows, therefore passes.
            count += tProcess.Items?
                .Where(element => typeof(tTask).IsAssignableFrom(element.GetType()) == false
                    && element.GetType().IsSubclassOf(typeof(tGateway)) == false
                    && element.GetType().IsSubclassOf(typeof(tFlowNode)))
                .Select(element => element as tFlowNode)
                .Count(flowNode => (flowNode.incoming?.Length ?? 0) == 0 && (flowNode.outgoing?.Length ?? 0) == 0) ?? 0;
            // Adds the data store references that no association points to; the three sums
            // together form the single count in the message.
            count += GetNumberOfDisconnectedDataStoreReferences(tProcess);
            return (count > 0) ? $"Process contains disconnected elements ({count}x)" : null;
        }
        /// <summary>
        /// Collects every id named by an association of an activity or event, then counts the
        /// tDataStoreReference items whose id is not in that set. Returns 0 when Items is null.
        /// </summary>
        private static int GetNumberOfDisconnectedDataStoreReferences(tProcess tProcess)
        {
            HashSet<string> dataStoreReferencesIds = new HashSet<string>();

            // Get DataStoreReferences from Associations

            tProcess.Items?
                .Where(element => element.GetType().IsSubclassOf(typeof(tActivity)))
                .Select(element => element as tActivity)
                .SelectMany((tActivity) =>
                {
                    IEnumerable<string> input = tActivity?
                        .dataInputAssociation?
                        .Select(dataInputAssoc => dataInputAssoc.sourceRef.FirstOrDefault())
                        ?? Enumerable.Empty<string>();
                    IEnumerable<string> output = tActivity?
                        .dataOutputAssociation?
                        .Select(dataOutputAssoc => dataOutputAssoc.targetRef)
                        ?? Enumerable.Empty<string>();

                    return input.Concat(output);
                })
                .Where(dataStoreReferenceId => dataStoreReferenceId != null)
                .ToList()
                .ForEach(dataStoreReferenceId => dataStoreReferencesIds.Add(dataStoreReferenceId));

            // Throw events are read only for their input associations; the catch event pass below
            // reads only output associations.
            tProcess.Items?
                .Where(element => element.GetType().IsSubclassOf(typeof(tThrowEvent)))
                .Select(element => element as tThrowEvent)
                .SelectMany((tThrowEvent) =>
                {
                    IEnumerable<string> input = tThrowEvent?
                        .dataInputAssociation?
                        .Select(dataInputAssoc => dataInputAssoc.sourceRef.FirstOrDefault())
                        ?? Enumerable.Empty<string>();

                    return input;
                })
                .Where(dataStoreReferenceId => dataStoreReferenceId != null)
                .ToList()
                .ForEach(dataStoreReferenceId => dataStoreReferencesIds.Add(dataStoreReferenceId));

            tProcess.Items?
                .Where(element => element.GetType().IsSubclassOf(typeof(tCatchEvent)))
                .Select(element => element as tCatchEvent)
                .SelectMany((tCatchEvent) =>
                {
                    IEnumerable<string> output = tCatchEvent?
                        .dataOutputAssociation?
                        .Select(dataOutputAssoc => dataOutputAssoc.targetRef)
                        ?? Enumerable.Empty<string>();

                    return output;
                })
                .Where(dataStoreReferenceId => dataStoreReferenceId != null)
                .ToList()
                .ForEach(dataStoreReferenceId => dataStoreReferencesIds.Add(dataStoreReferenceId));

            // Count DataStoreReferences which are not in use
            var count = tProcess.Items?
                .Where(element => element.GetType() == typeof(tDataStoreReference))
                .Select(tDataStoreReference => tDataStoreReference.id)
                .Count(dataStoreReferenceId => dataStoreReferencesIds.Contains(dataStoreReferenceId) == false);

            return count ?? 0;
        }

        internal static string? CheckNoDuplicateSequenceFlows(tProcess tProcess)
        {
            // The key joins the source and target ids with '#', so flows from A to B and from B to
            // A form different groups.
            IEnumerable<IGrouping<string, tSequenceFlow>>? sequenceFlowGroups = tProcess.Items?
                .Where(element => element.GetType() == typeof(tSequenceFlow))
                .Select(element => element as tSequenceFlow)
                .GroupBy(sequenceFlow => sequenceFlow.sourceRef + "#" + sequenceFlow.targetRef);
            var duplicatedSequenceFlowGroups = sequenceFlowGroups?
                .Where(group => group.Count() > 1);
            // Groups are counted, not flows: three flows from A to B give a count of 1 and the
            // detail line " - Duplicated flow from A to B (3)".
            var duplicatedSequenceFlowGroupsCount = duplicatedSequenceFlowGroups?.Count() ?? 0;

            if (duplicatedSequenceFlowGroupsCount > 0)
            {
                StringBuilder stringBuilder = new();
                stringBuilder.AppendLine($"Process contains duplicated flows ({duplicatedSequenceFlowGroupsCount}x)");
                // The null-forgiving operator holds here, because a count above zero means both
                // Items and the grouping were not null.
                foreach (var group in duplicatedSequenceFlowGroups!)
                {
                    tSequenceFlow sequenceFlow = group.First();
                    stringBuilder.AppendLine($" - Duplicated flow from {sequenceFlow.sourceRef} to {sequenceFlow.targetRef} ({group.Count()})");
                }

                return stringBuilder.ToString();
            }

            return null;
        }

        internal static string? CheckNoGatewayJoinFork(tProcess tProcess)
        {
            // Only gateways with more than one incoming flow and more than one outgoing flow are
            // counted; two or more flows on just one side passes.
            var count = tProcess.Items?
                .Where(element => element.GetType().IsSubclassOf(typeof(tGateway)))
                .Select(element => element as tGateway)
                .Count(gateway => (gateway.incoming?.Length ?? 0) > 1 && (gateway.outgoing?.Length ?? 0) > 1) ?? 0;
            return (count > 0) ? $"Gateway that forks and joins ({count}x)" : null;
        }

        internal static string? CheckNoImplicitSplit(tProcess tProcess)
        {
            // IsAssignableFrom includes the plain tTask type, while events are checked only
            // through subclasses of tEvent. Any such task or event with two or more outgoing flows
            // counts.
            var count = tProcess.Items?
                .Where(element => typeof(tTask).IsAssignableFrom(element.GetType()) || element.GetType().IsSubclassOf(typeof(tEvent)))
                .Select(element => element as tFlowNode)
                .Count(task => (task.outgoing?.Length ?? 0) > 1) ?? 0;

            return (count > 0) ? $"Flow splits implicitly in the process ({count}x)" : null;
        }

        internal static string? CheckNoSuperfluousGateway(tProcess tProcess)
        {
            // A gateway with exactly one incoming and one outgoing flow neither splits nor joins.
            // A gateway with zero flows on either side is not counted here; CheckNoDisconnected
            // counts it.
            var count = tProcess.Items?
                .Where(element => element.GetType().IsSubclassOf(typeof(tGateway)))
                .Select(element => element as tGateway)
                .Count(gateway => (gateway.incoming?.Length ?? 0) == 1 && (gateway.outgoing?.Length ?? 0) == 1) ?? 0;

            return (count > 0) ? $"Process has superfluous gateway ({count}x)" : null;
        }
    }
}
