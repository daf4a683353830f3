/*
 * Checks the menu bar view model against the business server. The installed-module list is loaded
 * at construction; after a server module event it is marked stale and reloaded when the File >
 * Open submenu opens. The language submenu lists every host language but checks only the server's.
 * Settings toggles and console commands pass straight through to the server.
 */
using System.Collections.Generic;
using System.Linq;
using BusinessSystemControlsLibrary.ViewModel;
using CommonControlsLibrary.Model;
using Privevex.Noah.BusinessAPI;
using UserManager;
using Xunit;

namespace BusinessSystemControlsLibrary.Tests
{
    public class MenuBarControlViewModelTests
    {
        /// <summary>
        /// Builds the menu bar with the given languages in that order and a new BindableUserRights.
        /// </summary>
        private static MenuBarControlViewModel NewMenuBar(BusinessAPI businessServer, params Language[] languages)
        {
            return new MenuBarControlViewModel(businessServer, new LanguageSettings(new List<Language>(languages)), new BindableUserRights());
        }

        [Fact]
        public void ModuleList_IsLoadedAtStartAndReloadedOnOpenAfterAModuleEvent()
        {
            var businessServer = new BusinessAPI();
            Module audiometer = businessServer.InstallModule("Audiometer");
            var viewModel = NewMenuBar(businessServer);
            Assert.Equal(new[] { "Audiometer" }, viewModel.InstalledModules.Select(m => m.Name));
            Assert.True(viewModel.IsModuleListPopulated);
            var changed = new List<string>();
            // Records every PropertyChanged name, so the test can show that the reload announces
            // InstalledModules.
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            businessServer.InstallModule("Fitting");
            // Installing a module on the server only marks the list stale. The reload waits for
            // FileOpenSubmenuOpenedAction.
            Assert.False(viewModel.IsModuleListPopulated);
            viewModel.FileOpenSubmenuOpenedAction(null);
            Assert.Equal(new[] { "Audiometer", "Fitting" }, viewModel.InstalledModules.Select(m => m.Name));
            Assert.Contains("InstalledModules", changed);

            // Uninstalling one module, and then all of them, follow the same stale-then-reload
            // path and end with an empty list.
            businessServer.UninstallModule(audiometer);
            Assert.False(viewModel.IsModuleListPopulated);
            viewModel.FileOpenSubmenuOpenedAction(null);
            Assert.Equal(new[] { "Fitting" }, viewModel.InstalledModules.Select(m => m.Name));

            businessServer.UninstallAllModules();
            Assert.False(viewModel.IsModuleListPopulated);
            viewModel.FileOpenSubmenuOpenedAction(null);
            Assert.Empty(viewModel.InstalledModules);
        }

        [Fact]
        public void LanguageSubmenu_ListsAllLanguagesAndChecksOnlyTheServers()
        {
            var businessServer = new BusinessAPI { LanguageID = 1031 };
            // English starts checked, but the server's LanguageID is 1031. Opening the submenu
            // must leave German alone checked and keep the host's order 1033, 1031, 1036.
            var english = new Language { Name = "English", ID = 1033, IsChecked = true };
            var viewModel = NewMenuBar(businessServer, english, new Language { Name = "German", ID = 1031 }, new Language { Name = "French", ID = 1036 });

            viewModel.LanguageSubmenuOpenedAction(null);

            Assert.Equal(new[] { 1033, 1031, 1036 }, viewModel.Languages.Select(l => l.ID));
            Assert.Equal(new[] { 1031 }, viewModel.Languages.Where(l => l.IsChecked).Select(l => l.ID));
        }

        [Fact]
        public void SettingsAndConsoleCommands_PassThroughToTheServer()
        {
            var businessServer = new BusinessAPI();
            var viewModel = NewMenuBar(businessServer);

            // Setting these properties writes straight to the server's HIPAALogEnabled and
            // EditOldActionsAllowed.
            viewModel.IsEnableHIPAALoggingChecked = true;
            viewModel.IsEditOldActionsAllowed = true;
            Assert.True(businessServer.HIPAALogEnabled);
            Assert.True(businessServer.EditOldActionsAllowed);

            viewModel.MenuUserAdministrationCommand.Execute(null);
            viewModel.MenuDatabaseBackupCommand.Execute(null);
            viewModel.MenuNoahConsoleCommand.Execute(null);
            viewModel.MenuLogViewerCommand.Execute(null);
            viewModel.MenuNetworkDiagnosticsCommand.Execute(null);
            // Each command queues one console action request on the server, in the order the
            // commands were executed.
            Assert.Equal(new[]
            {
                BusinessAPI.NoahConsoleAction.USER_ADMINISTRATION,
                BusinessAPI.NoahConsoleAction.DATABASE_BACKUP,
                BusinessAPI.NoahConsoleAction.NOAH_CONSOLE,
                BusinessAPI.NoahConsoleAction.LOG_VIEWER,
                BusinessAPI.NoahConsoleAction.NETWORK_DIAGNOSTICS
            }, businessServer.ConsoleActionRequests.ToArray());
        }
    }
}
