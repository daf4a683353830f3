using Privevex.Noah.BusinessAPI;

namespace BusinessSystemControlsLibrary.Implementation
{
    /// <summary>
    /// One device slot: the decoded type name and serial number plus the action (after any format
    /// conversion), whose create date is the fitting date.
    /// </summary>
    public class DeviceAction
    {
        /// <summary>
        /// Gets or sets the name of the type.
        /// </summary>
        /// <value>The name of the type.</value>
        public string TypeName { get; set; }
        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        public string SerialNumber { get; set; }
        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        /// <value>The action.</value>
        public Action Action { get; set; }

        public DeviceAction(string typeName, string serialNumber, Action action)
        {
            TypeName = typeName;
            SerialNumber = serialNumber;
            Action = action;
        }
    }
}
