// Stand-in for CommonControlsLibrary's MainWindowViewModel: the host's main view model, named
// here only as the type the menu bar's loggers are keyed on.
namespace CommonControlsLibrary.ViewModel
{
    public class MainWindowViewModel
    {
    }
}
