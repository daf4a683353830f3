/*
 * Checks how the devices view model reads the latest left, right and remote-control actions. Type
 * name and serial number come from fixed byte windows in each action's data. An action in another
 * format is first converted to format 100, and an action that cannot be read leaves its slot null.
 */
using System;
using System.Text;
using BusinessSystemControlsLibrary.Implementation;
using BusinessSystemControlsLibrary.ViewModel;
using Xunit;
using Action = Privevex.Noah.BusinessAPI.Action;

namespace BusinessSystemControlsLibrary.Tests
{
    public class DevicesControlViewModelTests
    {
        /// <summary>
        /// Lays out a 132-byte device record: the type name in ASCII from byte 0 and the serial
        /// from serialStart, with zeros elsewhere. Helper.ByteArrayToString cuts each field at its
        /// first NUL, so the zeros end each field.
        /// </summary>
        private static byte[] DeviceData(string typeName, int serialStart, string serialNumber)
        {
            var data = new byte[132];
            Encoding.ASCII.GetBytes(typeName, 0, typeName.Length, data, 0);
            Encoding.ASCII.GetBytes(serialNumber, 0, serialNumber.Length, data, serialStart);
            return data;
        }

        /// <summary>
        /// Builds an action with the given code, format and data. The first argument and the date
        /// are not checked by these tests.
        /// </summary>
        private static Action NewDevice(int code, int format, byte[] data)
        {
            return new Action(null, code, format, data, new DateTime(2026, 3, 1));
        }

        [Fact]
        public void InitDevices_ReadsTypeNameAndSerialFromTheirByteWindows()
        {
            // The left and right selections (codes 129 and 130) keep their serial at byte 112, and
            // the remote control (133) keeps it at byte 41. Formats 100, 150 and 199 are each
            // expected to be read without conversion.
            var latestActions = new LatestActions
            {
                LeftSelection = NewDevice(129, 100, DeviceData("Left model", 112, "L-1")),
                RightSelection = NewDevice(130, 150, DeviceData("Right model", 112, "R-2")),
                RemoteControl = NewDevice(133, 199, DeviceData("Remote model", 41, "RC-3"))
            };
            var viewModel = new DevicesControlViewModel(null);

            viewModel.InitDevices(latestActions);

            Assert.Equal("Left model", viewModel.LeftSelectionAction.TypeName);
            Assert.Equal("L-1", viewModel.LeftSelectionAction.SerialNumber);
            Assert.Equal("Right model", viewModel.RightSelectionAction.TypeName);
            Assert.Equal("R-2", viewModel.RightSelectionAction.SerialNumber);
            Assert.Equal("Remote model", viewModel.RemoteControlAction.TypeName);
            Assert.Equal("RC-3", viewModel.RemoteControlAction.SerialNumber);
            // The row keeps a reference to the original action, not a copy.
            Assert.Same(latestActions.LeftSelection, viewModel.LeftSelectionAction.Action);
        }

        [Fact]
        public void InitDevices_ConvertsOtherFormatsTo100AndDropsWhatCannotBeRead()
        {
            // This action's own data is empty and its format is 250. The readable record exists
            // only as converted format-100 data, so the name and serial must come from that
            // conversion.
            Action converted = NewDevice(129, 250, new byte[0]);
            converted.AddConvertedData(100, DeviceData("Converted", 112, "C-1"));
            // Format 99 offers no conversion and format 0 is not read, so the right and remote
            // slots are expected to stay null.
            var latestActions = new LatestActions
            {
                LeftSelection = converted,
                RightSelection = NewDevice(130, 99, DeviceData("Unconvertible", 112, "U-1")),
                RemoteControl = NewDevice(133, 0, DeviceData("No data", 41, "N-1"))
            };
            var viewModel = new DevicesControlViewModel(null);

            viewModel.InitDevices(latestActions);

            Assert.Equal("Converted", viewModel.LeftSelectionAction.TypeName);
            Assert.Equal("C-1", viewModel.LeftSelectionAction.SerialNumber);
            Assert.Equal(100, viewModel.LeftSelectionAction.Action.DataType.Format);
            Assert.Null(viewModel.RightSelectionAction);
            Assert.Null(viewModel.RemoteControlAction);

            // A null LatestActions is ignored, and the earlier rows stay in place.
            viewModel.InitDevices(null);
            Assert.Equal("Converted", viewModel.LeftSelectionAction.TypeName);
        }
    }
}
