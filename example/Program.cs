// The library's example host: it does the host program's part, creating the business server (the
// in-memory stand-in), the language settings and the view properties, handing them to the
// library's view models and showing the library's controls in one window.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BusinessSystemControlsLibrary.Controls;
using BusinessSystemControlsLibrary.Controls.Wizard;
using BusinessSystemControlsLibrary.Implementation;
using BusinessSystemControlsLibrary.ViewModel;
using BusinessSystemExternalControlsLibrary;
using BusinessSystemExternalControlsLibrary.Model;
using CommonControlsLibrary.Model;
using PatientManagerServer;
using Privevex.Noah.BusinessAPI;
using UserManager;
using Action = Privevex.Noah.BusinessAPI.Action;
using Patient = Privevex.Noah.BusinessAPI.Patient;

namespace BusinessSystemControlsLibrary.Example
{
    public static class Program
    {
        /// <summary>
        /// WPF needs the UI thread to be a single-threaded apartment; creating the Application or
        /// Window on another thread throws InvalidOperationException.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var application = new Application();

            // The server starts with language 1033, user 1 and patient 1; the language is later
            // changed only by the menu's language command and by the wizard.
            var businessServer = new BusinessAPI
            {
                LicenseInfo = new LicenseInfo { FirstName = "Alex", LastName = "Example", Company = "Example Clinic", SerialNumber = "DEMO-0001", LicenseType = 0, DaysLeft = 30 },
                LanguageID = 1033,
                AdminEmail = "admin@clinic.example",
                CurrentUser = new User { UserID = 1 },
                CurrentPatient = new Patient(1)
            };
            // The audiometer and fitting modules are kept so the actions below can name the module
            // that made them; the third module is only listed in businessServer.Modules.
            Module audiometer = businessServer.InstallModule("Audiometer");
            Module fitting = businessServer.InstallModule("Fitting");
            businessServer.InstallModule("Speech test");

            // The session is attached to the patient before LatestActions.Init is given that
            // patient, so it already holds every action added here; all of them are dated seven
            // days before today.
            var session = new Session();
            businessServer.CurrentPatient.Sessions.Add(session);
            DateTime visit = DateTime.Today.AddDays(-7);
            session.Actions.Add(new Action(audiometer, 1, 100, new byte[0], visit));
            // Both fitting actions carry a format-100 device record, with the serial number
            // starting at byte 112.
            session.Actions.Add(new Action(fitting, 129, 100, DeviceData("Example BTE 40", 112, "L-104233"), visit));
            session.Actions.Add(new Action(fitting, 130, 100, DeviceData("Example BTE 40", 112, "R-104234"), visit));
            // The remote control is stored in format 250, which the devices panel converts to 100.
            var remoteControl = new Action(fitting, 133, 250, new byte[0], visit);
            // Without this, ConvertData(100) on this action would return null, because it holds
            // data only in format 250.
            remoteControl.AddConvertedData(100, DeviceData("Example Remote 2", 41, "RC-88120"));
            session.Actions.Add(remoteControl);

            // One ViewProperties instance goes to three view models and is also the binding source
            // for the heights of the three panel rows.
            var viewProperties = new ViewProperties();

            var latestActions = new LatestActions();
            latestActions.Init(businessServer.CurrentPatient, false);

            var devices = new DevicesControlViewModel(viewProperties);
            devices.InitDevices(latestActions);

            var latestAudiogram = new LatestAudiogramControlViewModel(businessServer);
            // The country code starts as the current culture's LCID; finishing the wizard replaces
            // it with the chosen region's ID.
            latestAudiogram.CountryCode = CultureInfo.CurrentCulture.LCID;
            latestAudiogram.LatestAudiogramAction = latestActions.LatestAudiogramAction;

            var patientManager = new PatientManager();
            int result;
            // A type-1 comment for patient 1 is stored first as UTF-16 bytes, so LoadComments has
            // one to show.
            patientManager.PutPatientComments(businessServer.CurrentPatient.ID, 1, Encoding.Unicode.GetBytes("Prefers appointments in the morning."), out result);
            var comments = new CommentBoxControlViewModel(businessServer, patientManager, viewProperties);
            comments.LoadComments();

            var contactInfo = new ContactInfoControlViewModel(viewProperties);
            contactInfo.ActivePatient = new BusinessSystemExternalControlsLibrary.Patient
            {
                FirstName = "Robin",
                LastName = "Sample",
                DateOfBirth = new DateTime(1950, 4, 12),
                Gender = 2,
                Address = "1 High Street",
                City = "Exampleton",
                Phone = "555 0100",
                Email = "robin.sample@mail.example"
            };
            // The field list is set and filled before GetFieldsValues is called with it; the eight
            // IDs are the names of properties set on ActivePatient just above.
            contactInfo.NormalViewFields = new ObservableCollection<PatientField>();
            foreach (string id in new[] { "FirstName", "LastName", "DateOfBirth", "Gender", "Address", "City", "Phone", "Email" })
                contactInfo.NormalViewFields.Add(new PatientField { ID = id });
            contactInfo.GetFieldsValues(contactInfo.NormalViewFields);

            // The IDs are Windows locale IDs, the same kind of number as
            // businessServer.LanguageID, so 1033 is the entry the server starts on.
            var languageSettings = new LanguageSettings(new List<Language>
            {
                new Language { Name = "English (United States)", ID = 1033 },
                new Language { Name = "Deutsch (Deutschland)", ID = 1031 },
                new Language { Name = "Français (France)", ID = 1036 }
            });
            var menuBar = new MenuBarControlViewModel(businessServer, languageSettings, new BindableUserRights());

            // The window is created before the commands so the wizard command's lambda can use it
            // as the dialog's owner.
            var window = new Window { Title = "Patient records", Width = 1000, Height = 700 };

            menuBar.MenuLanguageChangedCommand = new DelegateCommand<Language>(language => businessServer.LanguageID = language.ID);
            menuBar.MenuNoahConfigWizardCommand = new DelegateCommand<object>(parameter =>
            {
                // The wizard shares languageSettings with the menu bar, and as an owned window it
                // stays above the main window.
                var wizard = new NoahWizardDialogBox(new NoahConfigurationWizardViewModel(languageSettings)) { Owner = window };
                // ShowDialog returns a nullable bool; only true applies the choices, while false
                // or null leaves the language and country code unchanged.
                if (wizard.ShowDialog() == true)
                {
                    businessServer.LanguageID = wizard.WizardData.SelectedLanguage.ID;
                    latestAudiogram.CountryCode = wizard.WizardData.SelectedRegion.ID;
                }
            });

            // Each panel gets a row whose height is bound to ViewProperties; the last row keeps
            // the default 1* height and takes whatever space is left.
            var panels = new Grid();
            AddRow(panels, new ContactInfoControl { DataContext = contactInfo }, viewProperties, "ContactInfoControlHeight");
            AddRow(panels, new CommentBoxControl { DataContext = comments }, viewProperties, "CommentBoxControlHeight");
            AddRow(panels, new DevicesControl { DataContext = devices }, viewProperties, "DevicesControlHeight");
            panels.RowDefinitions.Add(new RowDefinition());

            var body = new Grid();
            // The 1* and 2* widths split the width 1:2; at a width of 1000 the panels get about
            // 333 and the audiogram about 667, less the window frame.
            body.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            body.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            var audiogramControl = new LatestAudiogramControl { DataContext = latestAudiogram };
            // The panels grid is left in column 0 by default.
            Grid.SetColumn(audiogramControl, 1);
            body.Children.Add(panels);
            body.Children.Add(audiogramControl);

            // The menu bar is docked at the top; the body, as the last child, fills the rest
            // because LastChildFill defaults to true.
            var root = new DockPanel();
            var menuBarControl = new MenuBarControl { DataContext = menuBar };
            DockPanel.SetDock(menuBarControl, Dock.Top);
            root.Children.Add(menuBarControl);
            root.Children.Add(body);
            window.Content = root;

            // Comments are saved while the window closes, so edits made in the comment box reach
            // the patient manager.
            window.Closing += (sender, e) => comments.SaveComments();

            // Run shows the window and blocks until the application shuts down; with the default
            // ShutdownMode, closing this window ends Main.
            application.Run(window);
        }

        /// <summary>
        /// A device record in format 100: the type name in bytes 0 to 40, the serial number in the
        /// 20 bytes from serialStart.
        /// </summary>
        private static byte[] DeviceData(string typeName, int serialStart, string serialNumber)
        {
            // A 132-byte record whose unwritten bytes stay zero. For example, "Example BTE 40"
            // fills bytes 0 to 13 and "L-104233" fills bytes 112 to 119. Text that would run past
            // the array makes GetBytes throw ArgumentException, and any non-ASCII character is
            // written as '?'.
            var data = new byte[132];
            Encoding.ASCII.GetBytes(typeName, 0, typeName.Length, data, 0);
            Encoding.ASCII.GetBytes(serialNumber, 0, serialNumber.Length, data, serialStart);
            return data;
        }

        /// <summary>
        /// Adds the panel in a new row whose height follows the named ViewProperties height.
        /// </summary>
        private static void AddRow(Grid grid, UIElement panel, ViewProperties viewProperties, string heightProperty)
        {
            var row = new RowDefinition();
            // The binding names the ViewProperties property by string, so a misspelt name only
            // logs a binding error and leaves the default 1* height.
            BindingOperations.SetBinding(row, RowDefinition.HeightProperty, new Binding(heightProperty) { Source = viewProperties });
            grid.RowDefinitions.Add(row);
            // The row was just added, so Count - 1 is its index: the first call uses row 0, the
            // second row 1, the third row 2.
            Grid.SetRow(panel, grid.RowDefinitions.Count - 1);
            grid.Children.Add(panel);
        }
    }
}
