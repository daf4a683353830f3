/*
 * Holds three command slots, AddPatientCommand, ImportPatientsCommand and SelectPatientCommand,
 * for the welcome screen to bind to. Outside code assigns each one; the class has no other state
 * or behavior of its own.
 */
using System.Windows;
using System.Windows.Input;
using BusinessSystemExternalControlsLibrary;
using BusinessSystemExternalControlsLibrary.Controls;
using BusinessSystemExternalControlsLibrary.Converters;
using BusinessSystemExternalControlsLibrary.Implementation;
using BusinessSystemExternalControlsLibrary.Model;
using CommonControlsLibrary.Model;
using log4net;


namespace BusinessSystemControlsLibrary.ViewModel
{
    public class WelcomeScreenControlViewModel : ViewModelBase
    {
        #region Commands     
        public ICommand AddPatientCommand { get; set; }

        public ICommand ImportPatientsCommand { get; set; }

        public ICommand SelectPatientCommand { get; set; }
        #endregion

        #region Construction
        public WelcomeScreenControlViewModel()
        {
           
        }
        #endregion
    }
}
