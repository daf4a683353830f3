/*
 * Backs the latest-audiogram chart with commands to open its context menu, copy the rendered chart
 * to the clipboard, save it as an image file and launch the module of the latest audiogram action.
 * The copy and save commands expect the chart control itself as the command parameter and render
 * it at its current size. Setting LatestAudiogramAction switches CanShowTop, and a changed
 * CountryCode raises RegionChangedEvent so the view can move the chart's region. A two-second
 * timer throttles launch clicks; the timer is shared with its Elapsed handler, and both methods
 * lock this instance.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using AudiogramChartControl;
using BusinessSystemControlsLibrary.Implementation;
using BusinessSystemExternalControlsLibrary;
using BusinessSystemExternalControlsLibrary.Controls;
using Privevex.Noah.BusinessAPI;
using Privevex.Noah.Exceptions;
using log4net;
using Microsoft.Win32;

namespace BusinessSystemControlsLibrary.ViewModel
{
    /// <summary>
    /// Tells that the country code, and so the chart's region, has changed.
    /// </summary>
    public delegate void NoahRegionChanged(object sender);

    public class LatestAudiogramControlViewModel : ViewModelBase
    {
        #region Declaration
		
        /// <summary>
        /// Each command below is built on its first read and reused afterwards.
        /// </summary>
        private ICommand _launchModuleWithActionCommand;
        private ICommand _menuSaveAsImageCommand;
        private ICommand _menuCopyImageToClipboardCommand;
        private ICommand _menuCommand;
        private BusinessAPI _businessApi;
        private Privevex.Noah.BusinessAPI.Action _latestAudiogramAction;
        private bool _canShowTop;
        private bool _canLaunchAudiogramAction;
        private bool _isCopiedToClipboardVisible;

        /// <summary>
        /// Region code pushed to the chart; changes are announced through RegionChangedEvent as
        /// well as by a property change.
        /// </summary>
        private int _countryCode;
        /// <summary>
        /// Replaced on every launch click, so the two-second window restarts with each click.
        /// </summary>
        private Timer Clock;
        /// <summary>
        /// True until a click arms a launch; set back to true only when the current Clock elapses.
        /// </summary>
        private bool isFirstTime = true;
        /// <summary>
        /// Armed by the first click after a quiet period and cleared after that click's launch
        /// attempt, even when there was no action or module to launch.
        /// </summary>
        private bool isReadyToLaunch;
        private bool _isContextMenuOpen;

        /// <summary>
        /// Frees the GDI bitmap handle created while copying to the clipboard.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Raised only by the CountryCode setter, on a real change and before the property-change
        /// notice.
        /// </summary>
        public event NoahRegionChanged RegionChangedEvent;
        #endregion Declaration

        #region Public Properties
        public ICommand MenuCopyImageToClipboardCommand
        {
            get
            {
                if (_menuCopyImageToClipboardCommand == null)
                {
                    _menuCopyImageToClipboardCommand = new DelegateCommand<object>(OnMenuCopyImageToClipboardCommand);
                }
                return _menuCopyImageToClipboardCommand;
            }
        }

        public ICommand MenuSaveAsImageCommand
        {
            get
            {
                if (_menuSaveAsImageCommand == null)
                {
                    _menuSaveAsImageCommand = new DelegateCommand<object>(OnMenuSaveAsImageCommand);
                }
                return _menuSaveAsImageCommand;
            }
        }

        public ICommand LaunchModuleWithActionCommand
        {
            get
            {
                if (_launchModuleWithActionCommand == null)
                {
                    _launchModuleWithActionCommand = new DelegateCommand<object>(OnLaunchModuleWithActionClick);
                }
                return _launchModuleWithActionCommand;
            }
        }

        public ICommand ContextMenuCommand
        {
            get
            {
                if (_menuCommand == null)
                    _menuCommand = new DelegateCommand<object>(OnContextMenuCommand);
                return _menuCommand;
            }
        }

        /// <summary>
        /// Opened by ContextMenuCommand and closed after a successful copy; a failed or skipped
        /// copy leaves it as it is.
        /// </summary>
        public bool IsContextMenuOpen
        {
            get
            {
                return _isContextMenuOpen;
            }
            set
            {
                if (_isContextMenuOpen != value)
                {
                    _isContextMenuOpen = value;
                    OnPropertyChanged("IsContextMenuOpen");
                }
            }
        }
        public int CountryCode
        {
            get
            {
                return _countryCode;
            }
            set
            {
                // Setting the same code again raises neither the event nor a property change.
                if (_countryCode != value)
                {
                    _countryCode = value;
                    if (RegionChangedEvent != null)
                    {
                        RegionChangedEvent(this);
                    }
                    OnPropertyChanged("CountryCode");
                }
            }
        }

        public Privevex.Noah.BusinessAPI.Action LatestAudiogramAction
        {
            get
            {
                return _latestAudiogramAction;
            }

            set
            {
                // A non-null action sets CanShowTop to true, and null sets it to false.
                if (_latestAudiogramAction != value)
                {
                    _latestAudiogramAction = value;
                    if (value != null) CanShowTop = true;
                    else CanShowTop = false;

                    OnPropertyChanged("LatestAudiogramAction");
                }
            }
        }
        public bool CanShowTop
        {
            get
            {
                return _canShowTop;
            }

            set
            {
                if (_canShowTop != value)
                {
                    _canShowTop = value;
                    OnPropertyChanged("CanShowTop");
                }
            }
        }
        public bool CanLaunchAudiogramAction
        {
            get
            {
                return _canLaunchAudiogramAction;
            }

            set
            {
                if (_canLaunchAudiogramAction != value)
                {
                    _canLaunchAudiogramAction = value;
                    OnPropertyChanged("CanLaunchAudiogramAction");
                }
            }
        } 

        public bool IsCopiedToClipboardVisible
        {
            get
            {
                return _isCopiedToClipboardVisible;
            }
            set
            {
                if (_isCopiedToClipboardVisible != value)
                {
                    _isCopiedToClipboardVisible = value;
                    OnPropertyChanged("IsCopiedToClipboardVisible");
                }
            }
        }


        #endregion Public Properties
        #region Constructor
        /// <summary>
        /// The business API is used only for its LanguageID when the already-launched error is
        /// shown. Both flags already start false, so these assignments raise no property change.
        /// </summary>
        public LatestAudiogramControlViewModel(BusinessAPI businessApi)
        {
            _businessApi = businessApi;
            CanShowTop = false;
            IsCopiedToClipboardVisible = false;
        }
        #endregion Constructor
        #region Private Methods
        /// <summary>
        /// Only opens the menu; a successful copy closes it again.
        /// </summary>
        private void OnContextMenuCommand(object obj)
        {
            IsContextMenuOpen = true;
        }

        private void OnMenuCopyImageToClipboardCommand(object obj)
        {
            try
            {
                // Any parameter that is not the chart, including null, makes the copy a no-op.
                AudiogramChartControl.AudiogramChartControl audiogramChartControl =  obj as AudiogramChartControl.AudiogramChartControl;

                if (audiogramChartControl == null)
                    return;

                // Actual sizes are truncated, so a 412.7 by 300.4 chart renders as a 412 by 300
                // bitmap at 96 DPI.
                int height = (int)audiogramChartControl.ActualHeight;
                int width = (int)audiogramChartControl.ActualWidth;
                RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap(width, height, 96d, 96d, System.Windows.Media.PixelFormats.Default);

                renderTargetBitmap.Render(audiogramChartControl);
                // The render is encoded as PNG and reloaded as a GDI+ bitmap so that a bitmap
                // handle can be taken from it and turned back into a BitmapSource for the
                // clipboard.
                using (var stream = new MemoryStream())
                {                    
                    BitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));
                    encoder.Save(stream);

                    using (Bitmap bitmap = new Bitmap(stream))
                    {
                        // The bitmap source copies the pixels, so the GDI handle is deleted at once.
                        IntPtr hBitmap = bitmap.GetHbitmap();
                        try
                        {
                            BitmapSource bs = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                            System.Windows.Clipboard.SetImage(bs);
                        }
                        finally
                        {
                            DeleteObject(hBitmap);
                        }
                    }
                }

                // Shows the copied notice for five seconds; the timer stops itself on its first
                // tick, so it fires once.
                IsCopiedToClipboardVisible = true;
                DispatcherTimer timer = new DispatcherTimer();
                timer.Interval = new TimeSpan(0, 0, 5);
                timer.Tick += (snd, ea) =>
                {
                    IsCopiedToClipboardVisible = false;
                    (snd as DispatcherTimer).Stop();
                };
                timer.Start();
                IsContextMenuOpen = false;
            }
            catch (Exception ex)
            {
                // Any failure is logged with the method name and swallowed, so the notice is not
                // shown and the menu stays open.
                LogManager.GetLogger(Logger.AllStackLogger).Error("BusinessSystemControlsLibrary.ViewModel.LatestAudiogramControlViewModel.OnMenuCopyImageToClipboardCommand()" + ex);

            }
        }

        private void OnMenuSaveAsImageCommand(object obj)
        {
            try
            {
                // As with copy, anything other than the chart returns before the dialog opens.
                AudiogramChartControl.AudiogramChartControl audiogramChartControl = obj  as AudiogramChartControl.AudiogramChartControl;
                if (audiogramChartControl == null)
                    return;
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.FileName = "image1.png";
                dialog.DefaultExt = ".png"; // Default file extension
                dialog.Filter = "Image files ( *.png, *.jpg, *.gif )| *.png; *.jpg; *.gif"; // Filter files by extension

                // Show save file dialog box
                if (dialog.ShowDialog() == false)
                {
                    // ShowDialog returns a nullable bool, and only an explicit false ends here.
                    return;
                }

                // Save document
                string filename = dialog.FileName;
                // Lowercasing makes the extension match case-insensitively, so Chart.PNG picks the
                // PNG encoder.
                string ext = Path.GetExtension(filename).ToLower();


                int height = (int)audiogramChartControl.ActualHeight;
                int width = (int)audiogramChartControl.ActualWidth;
                // Rendered in Pbgra32 here, while the clipboard copy uses the default format.
                RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap(width, height, 96d, 96d, System.Windows.Media.PixelFormats.Pbgra32);

                renderTargetBitmap.Render(audiogramChartControl);
                BitmapEncoder encoder;
                
                if (ext == ".gif")
                {
                    encoder = new GifBitmapEncoder();
                }
                else if (ext == ".png")
                {
                    encoder = new PngBitmapEncoder();
                }
                else if (ext == ".jpg")
                {
                    encoder = new JpegBitmapEncoder();
                }
                else
                {
                    // Any other extension, such as .bmp or none at all, returns after rendering
                    // without writing a file.
                    return;
                }

                encoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));
                // File.Create overwrites an existing file of that name.
                using (Stream stream = File.Create(filename))
                {
                    encoder.Save(stream);
                }
           
            }
            catch (Exception ex)
            {
                // Dialog, render, encode and file errors are all logged and swallowed.
                LogManager.GetLogger(Logger.AllStackLogger).Error("BusinessSystemControlsLibrary.ViewModel.LatestAudiogramControlViewModel.OnMenuSaveAsImageCommand()" + ex);
            }

        }

        /// <summary>
        /// Synchronized locks this instance, the same lock Clock_Elapsed takes, so the flags and
        /// Clock are never changed by both methods at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void OnLaunchModuleWithActionClick(object obj)
        {
            try
            {
                // Example: a first click at 0 s arms and launches. A click at 1.5 s restarts the
                // timer but does not launch. If no click comes before 3.5 s, Clock elapses then
                // and the next click launches again.
                if (isFirstTime)
                {
                    isReadyToLaunch = true;
                    isFirstTime = false;
                }
                // The old timer is disposed and replaced, so a click inside the window extends it.
                if (Clock != null) Clock.Dispose();
                Clock = new Timer { Interval = 2000 };
                Clock.Start();
                Clock.Elapsed += new ElapsedEventHandler(Clock_Elapsed);

                if (isReadyToLaunch)
                {
                    var latestAudioAction = LatestAudiogramAction;
                    if (latestAudioAction != null && latestAudioAction.Module != null)
                    {

                        Module audiometerModule = latestAudioAction.Module;
                        // The action's module does the launch. Its already-launched exception is
                        // the only one handled here; others reach the caller.
                        audiometerModule.LaunchWithAction(latestAudioAction);
                    }
                    isReadyToLaunch = false;
                }

            }

            catch (Noah_E_Module_Already_LaunchedException)
            {
                int typeID;
                string header, message;
                // Header and message come from embedded configuration in the business API's
                // language; the type ID is not used.
                DefaultConfigurationData.GetEmbeddedError("Noah_E_Module_Already_LaunchedException", out typeID, out header, out message, _businessApi.LanguageID);
                CustomMessageBox.Show(message, header, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, not the UI thread; it is synchronized with the click so
        /// that the timer cannot be replaced between the check and the stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void Clock_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {

                // A tick from a timer that a newer click has already replaced is ignored, so only
                // the latest timer re-arms launching.
                if (sender == Clock)
                {
                    isFirstTime = true;
                    Clock.Stop();
                }

            }
            catch { }
        }

        #endregion Private Methods
    }
}
