// Stand-in for the business server's client API: the server's state held in memory. Installing
// or removing modules through it raises BusinessAPIEvent; requests for the console, another
// program, are kept in ConsoleActionRequests.
using System.Collections.Generic;
using System.Diagnostics;

namespace Privevex.Noah.BusinessAPI
{
    public delegate void BusinessAPIEventHandler(IBusinessAPIEventArg arg);

    public interface IBusinessAPIEventArg
    {
        BusinessAPI.NOAHEventType EventType { get; }
    }

    public class BusinessAPIEventArg : IBusinessAPIEventArg
    {
        public BusinessAPIEventArg(BusinessAPI.NOAHEventType eventType)
        {
            EventType = eventType;
        }

        public BusinessAPI.NOAHEventType EventType { get; private set; }
    }

    public class NoahProperties
    {
        public FileVersionInfo ClientVersion { get; set; }
    }

    public class LicenseInfo
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Company { get; set; }

        public string SerialNumber { get; set; }

        public short LicenseType { get; set; }

        public int DaysLeft { get; set; }
    }

    public class User
    {
        public int UserID { get; set; }
    }

    public class BusinessAPI
    {
        public enum NOAHEventType
        {
            NewModuleInstalled,
            ModuleUninstalled,
            AllModulesUninstalled
        }

        public enum NoahConsoleAction
        {
            USER_ADMINISTRATION,
            DATABASE_BACKUP,
            NOAH_CONSOLE,
            LOG_VIEWER,
            NETWORK_DIAGNOSTICS
        }

        public enum NoahConsoleActionIcon
        {
            DEFAULT_ICON
        }

        public event BusinessAPIEventHandler BusinessAPIEvent;

        public BusinessAPI()
        {
            Modules = new Modules();
            ConsoleActionRequests = new List<NoahConsoleAction>();
        }

        public Modules Modules { get; private set; }

        public bool HIPAALogEnabled { get; private set; }

        public bool EditOldActionsAllowed { get; set; }

        public int LanguageID { get; set; }

        /// <summary>
        /// The licence its creator hands in; this stand-in grants none of its own.
        /// </summary>
        public LicenseInfo LicenseInfo { get; set; }

        public User CurrentUser { get; set; }

        public Patient CurrentPatient { get; set; }

        public string AdminEmail { get; set; }

        public List<NoahConsoleAction> ConsoleActionRequests { get; private set; }

        public void HIPAALogEnable(bool enable)
        {
            HIPAALogEnabled = enable;
        }

        public void NoahConsoleActionRequest(NoahConsoleAction action, NoahConsoleActionIcon icon, string argument, int id)
        {
            ConsoleActionRequests.Add(action);
        }

        public Module InstallModule(string name)
        {
            var module = new Module(name);
            Modules.Items.Add(module);
            RaiseBusinessAPIEvent(NOAHEventType.NewModuleInstalled);
            return module;
        }

        public void UninstallModule(Module module)
        {
            Modules.Items.Remove(module);
            RaiseBusinessAPIEvent(NOAHEventType.ModuleUninstalled);
        }

        public void UninstallAllModules()
        {
            Modules.Items.Clear();
            RaiseBusinessAPIEvent(NOAHEventType.AllModulesUninstalled);
        }

        /// <summary>
        /// ClientVersion is the file version of this assembly's own file.
        /// </summary>
        public static NoahProperties GetNoahProperties()
        {
            return new NoahProperties { ClientVersion = FileVersionInfo.GetVersionInfo(typeof(BusinessAPI).Assembly.Location) };
        }

        private void RaiseBusinessAPIEvent(NOAHEventType eventType)
        {
            if (BusinessAPIEvent != null)
                BusinessAPIEvent(new BusinessAPIEventArg(eventType));
        }
    }
}
