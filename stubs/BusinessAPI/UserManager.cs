// Stand-in for the sign-in service's user manager: the user's rights and the change-password
// dialog belong to that service, so here they are plain placeholders.
using System.Windows;
using System.Windows.Controls;
using Privevex.Noah.BusinessAPI;

namespace UserManager
{
    public class BindableUserRights
    {
    }

    public class ChangePasswordWindow : Window
    {
        public ChangePasswordWindow()
        {
            Title = "Change password";
            SizeToContent = SizeToContent.WidthAndHeight;
            Content = new TextBlock { Text = "Passwords are changed through the sign-in service.", Margin = new Thickness(20) };
        }
    }
}

namespace UserManager.ViewModel
{
    public class ChangePasswordWindowViewModel
    {
        public ChangePasswordWindowViewModel(BusinessAPI businessServer, int userId)
        {
        }
    }
}
