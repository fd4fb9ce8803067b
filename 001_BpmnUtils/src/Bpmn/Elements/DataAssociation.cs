using BpmnUtils.Bpmn.Elements.Extension;

namespace BpmnUtils.Bpmn.Elements
{
    /// <summary>
    /// Represents a data association in a business process model.
    /// </summary>
    public abstract class DataAssociation : BaseElement
    {
        /// <summary>
        /// Property name looked up among the Camunda extension properties by Quantity; matching is
        /// exact and case-sensitive.
        /// </summary>
        public const string QUANTITY_PROPERTY_NAME = "quantity";
        /// <summary>
        /// Gets the quantity associated with the data association.
        /// </summary>
        public int Quantity
        {
            get
            {
                // The value is parsed on every read rather than cached, so edits to the properties
                // take effect at once.
                var values = ExtensionElements?.GetCamundaPropertiesValuesByName(QUANTITY_PROPERTY_NAME);
                // A missing property and a null ExtensionElements both end up here and throw.
                if (values == null || values.Count == 0)
                    throw new InvalidDataException($"Data association must have extension property with name '{QUANTITY_PROPERTY_NAME}'");
                // Duplicates are rejected rather than taking the first, so an ambiguous quantity
                // never goes unnoticed.
                if (values.Count > 1)
                    throw new InvalidDataException($"Data association must have only one extension property with name '{QUANTITY_PROPERTY_NAME}'");
                var value = values.First();
                // Parsing uses the current culture; "12" gives 12, while "1.5" or an empty string
                // throws.
                if (!int.TryParse(value, out int quantity))
                    throw new InvalidDataException($"'{value}' is not valid value for '{QUANTITY_PROPERTY_NAME}' property");
                return quantity;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataAssociation"/> class.
        /// </summary>
        /// <param name="id">The ID of the data association.</param>
        protected internal DataAssociation(string id) : base(id)
        {
            // Starts with an empty extension collection so properties can be added straight away.
            ExtensionElements = new ExtensionElements();
        }
    }
}
