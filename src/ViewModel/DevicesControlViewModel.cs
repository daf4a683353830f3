/*
 * Turns the latest actions for the left, right and remote control devices into DeviceAction
 * objects that hold a type name and a serial number read from fixed byte ranges of each action's
 * public data. InitDevices fills the three properties through GetDeviceAction, which first
 * converts actions outside the format range 100–199 to format 100. The copy command writes the
 * stored values as labelled text to the clipboard. The expand and collapse actions resize the
 * devices area through the shared ViewProperties. InitDevices, the copy handler and the resize
 * actions catch and log exceptions rather than rethrowing them.
 */
using System;
using System.Text;
using System.Windows.Input;
using System.Windows;

using log4net;

using Privevex.Noah.BusinessAPI;
using Action = Privevex.Noah.BusinessAPI.Action;

using CommonControlsLibrary.Model;
using CommonControlsLibrary.Implementation;

using BusinessSystemControlsLibrary.Implementation;

using BusinessSystemExternalControlsLibrary;
using BusinessSystemExternalControlsLibrary.Implementation;

namespace BusinessSystemControlsLibrary.ViewModel
{
    public class DevicesControlViewModel : ViewModelBase
    {
        #region Const fields
        
        /// <summary>
        /// These offset pairs are passed to Helper.ByteArrayToString; all devices share the type
        /// name range, while the left/right selections and the remote control read their serial
        /// numbers from different ranges.
        /// </summary>
        private const int TYPENAME_START_INDEX = 0;
        private const int TYPENAME_END_INDEX = 40;
        private const int SERIAL_NUMBER_START_INDEX = 112;
        private const int SERIAL_NUMBER_END_INDEX = 132;
        private const int SERIAL_NUMBER_REMOTE_START_INDEX = 41;
        private const int SERIAL_NUMBER_REMOTE_END_INDEX = 61;

        #endregion

        #region Fields

        /// <summary>
        /// Kept from the last non-null InitDevices call.
        /// </summary>
        private LatestActions _latestActions;

        private DeviceAction _leftSelectionAction;
        private DeviceAction _rightSelectionAction;
        private DeviceAction _remoteControlAction;

        /// <summary>
        /// Shared with the view; the collapse and expand actions write DevicesControlHeight on it.
        /// </summary>
        private ViewProperties _viewProperties;

        #endregion

        #region Commands

        private ICommand _copyToClipboardCommand;
        public ICommand CopyToClipboardCommand
        {
            get
            {
                if (_copyToClipboardCommand == null)
                {
                    // Created lazily on first read; the handler ignores the command parameter.
                    _copyToClipboardCommand = new DelegateCommand<object>(OnCopyToClipboardCommand, false);
                }

                return _copyToClipboardCommand;
            }
        }

        #endregion

        #region Properties

        public ViewProperties ViewProperties
        {
            get { return _viewProperties; }
            set
            {
                if (_viewProperties != value)
                {
                    _viewProperties = value;
                    OnPropertyChanged("ViewProperties");
                }
            }
        }

        public DeviceAction LeftSelectionAction
        {
            get { return _leftSelectionAction; }
            set
            {
                if (_leftSelectionAction != value)
                {
                    _leftSelectionAction = value;
                    OnPropertyChanged("LeftSelectionAction");
                }
            }
        }

        public DeviceAction RightSelectionAction
        {
            get { return _rightSelectionAction; }
            set
            {
                if (_rightSelectionAction != value)
                {
                    _rightSelectionAction = value;
                    OnPropertyChanged("RightSelectionAction");
                }
            }
        }

        public DeviceAction RemoteControlAction
        {
            get { return _remoteControlAction; }
            set
            {
                if (_remoteControlAction != value)
                {
                    _remoteControlAction = value;
                    OnPropertyChanged("RemoteControlAction");
                }
            }
        }

        #endregion

        #region Constructor

        public DevicesControlViewModel(ViewProperties viewProperties)
        {
            ViewProperties = viewProperties;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Inits the device infos.
        /// </summary>
        /// <param name="latestActions">The latest actions.</param>
        public void InitDevices(LatestActions latestActions)
        {
            try
            {
                // A null argument returns early and leaves the previously set devices unchanged.
                if (latestActions == null)
                {
                    return;
                }

                _latestActions = latestActions;

                // Each property can end up null when its action is missing, has no data, has
                // format 0 or cannot be converted.
                LeftSelectionAction = GetDeviceAction(_latestActions.LeftSelection, SERIAL_NUMBER_START_INDEX, SERIAL_NUMBER_END_INDEX);

                RightSelectionAction = GetDeviceAction(_latestActions.RightSelection, SERIAL_NUMBER_START_INDEX, SERIAL_NUMBER_END_INDEX);

                // The remote control reads its serial number from the 41–61 range instead of
                // 112–132.
                RemoteControlAction = GetDeviceAction(_latestActions.RemoteControl, SERIAL_NUMBER_REMOTE_START_INDEX, SERIAL_NUMBER_REMOTE_END_INDEX);
            }
            catch (Exception exception)
            {
                Logger.log.Error("BusinessSystemControlsLibrary.ViewModel.DevicesControlViewModel.InitDevices(): " + exception);
            }
        }

        private void OnCopyToClipboardCommand(object obj)
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder();

                // The order is right, then left, then remote; each ear block has type, serial
                // number and fitting date, followed by a blank line.
                if (RightSelectionAction != null)
                {
                    stringBuilder.AppendFormat("{0}: {1}\n", DefaultConfigurationData.GetResourceByName("MiscRes:tbDevicesRightEar"), RightSelectionAction.TypeName);
                    stringBuilder.AppendFormat("{0}: {1}\n", DefaultConfigurationData.GetResourceByName("MiscRes:tbDevicesSN"), RightSelectionAction.SerialNumber);
                    // The date uses the current culture's abbreviated month name in a
                    // day/month/year pattern.
                    stringBuilder.AppendFormat("{0}: {1}\n\n", DefaultConfigurationData.GetResourceByName("MiscRes:tbDevicesFitting"), RightSelectionAction.Action.CreateDate.ToString("dd/MMM/yyyy"));
                }

                if (LeftSelectionAction != null)
                {
                    stringBuilder.AppendFormat("{0}: {1}\n", DefaultConfigurationData.GetResourceByName("MiscRes:tbDevicesLeftEar"), LeftSelectionAction.TypeName);
                    stringBuilder.AppendFormat("{0}: {1}\n", DefaultConfigurationData.GetResourceByName("MiscRes:tbDevicesSN"), LeftSelectionAction.SerialNumber);
                    stringBuilder.AppendFormat("{0}: {1}\n\n", DefaultConfigurationData.GetResourceByName("MiscRes:tbDevicesFitting"), LeftSelectionAction.Action.CreateDate.ToString("dd/MMM/yyyy"));
                }

                if (RemoteControlAction != null)
                {
                    // Remote lines are written without a space after the colon and without a date.
                    stringBuilder.AppendFormat("{0}:{1}\n", DefaultConfigurationData.GetResourceByName("MiscRes:tbDevicesRemote"), RemoteControlAction.TypeName);
                    stringBuilder.AppendFormat("{0}:{1}\n", DefaultConfigurationData.GetResourceByName("MiscRes:tbDevicesSN"), RemoteControlAction.SerialNumber);
                }

                // Trim removes the trailing blank line left by the last block; when no device is
                // set, the text is empty.
                Clipboard.SetText(stringBuilder.ToString().Trim());
            }
            catch (Exception exception)
            {
                Logger.log.Error("BusinessSystemControlsLibrary.ViewModel.DevicesControlViewModel.OnCopyToClipboardCommand(): " + exception);
            }
        }

        public void OnCollapsedAction(object obj)
        {
            try
            {
                // Collapsing shrinks the devices height to a fixed 35 pixels; a null
                // ViewProperties ends up in the catch and is logged.
                ViewProperties.DevicesControlHeight = new GridLength(35, GridUnitType.Pixel);
            }
            catch (Exception exception)
            {
                Logger.log.Error("BusinessSystemControlsLibrary.ViewModel.DevicesControlViewModel.OnCollapsedAction(): " + exception);
            }
        }

        public void OnExpandedAction(object obj)
        {
            try
            {
                // One star gives the devices area its proportional share of the remaining space
                // again.
                ViewProperties.DevicesControlHeight = new GridLength(1, GridUnitType.Star);
            }
            catch (Exception exception)
            {
                Logger.log.Error("BusinessSystemControlsLibrary.ViewModel.DevicesControlViewModel.OnExpandedAction(): " + exception);
            }
        }
        
        /// <summary>
        /// Returns the device action.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns></returns>
        private DeviceAction GetDeviceAction(Action action, int  serialStartIndex, int serialEndIndex)
        {
            DeviceAction deviceAction = null;

            // A missing action or missing public data both return null without logging.
            if (null == action)
            {
                return deviceAction;
            }

            var publicData = action.PublicData;

            if (publicData == null)
            {
                return deviceAction;
            }

            // Format 0 is treated as having no usable data and returns null.
            if (action.DataType.Format == 0)
            {
                return null;
            }

            Action convertedAction;

            // For example, format 150 is used as is, while format 50 or 250 is first converted to
            // format 100; a null conversion result or an exception returns null, and only the
            // exception is logged.
            if (action.DataType.Format < 100 || action.DataType.Format > 199)
            {
                try
                {
                    action.ConvertData(100, out convertedAction);
                    if (convertedAction == null)
                    {
                        return null;
                    }
                }
                catch (Exception exception)
                {
                    Logger.log.Error("BusinessSystemControlsLibrary.ViewModel.DevicesControlViewModel.GetDeviceAction(): " + exception);
                    
                    return null;
                }
            }
            else
            {
                convertedAction = action;
            }

            // Re-read from convertedAction, which differs from action when conversion ran, so the
            // offsets apply to the converted data.
            publicData = convertedAction.PublicData;

            // The type name comes from offsets 0–40 for every device; the serial number range
            // comes from the caller.
            string typeName = Helper.ByteArrayToString(publicData, TYPENAME_START_INDEX, TYPENAME_END_INDEX);
            string serialNumber = Helper.ByteArrayToString(publicData, serialStartIndex, serialEndIndex);

            // The converted action is stored, so later reads of Action.CreateDate, such as in the
            // copy handler, use it.
            deviceAction = new DeviceAction(typeName, serialNumber, convertedAction);

            return deviceAction;
        }

        #endregion
    }
}
