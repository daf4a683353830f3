// Stand-in for the business server's modules: the fitting and measuring programs, which are other
// programs. A launch or an install request is recorded instead of started.
using System.Collections;
using System.Collections.Generic;

namespace Privevex.Noah.BusinessAPI
{
    public class Modules : IEnumerable<Module>
    {
        internal readonly List<Module> Items = new List<Module>();

        public int Count
        {
            get { return Items.Count; }
        }

        /// <summary>
        /// How often the host was asked to install a module.
        /// </summary>
        public int InstallNoah2ModuleRequests { get; private set; }

        public void InstallNoah2Module()
        {
            InstallNoah2ModuleRequests++;
        }

        public IEnumerator<Module> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Module
    {
        public Module(string name)
        {
            Name = name;
            LaunchedActions = new List<Action>();
        }

        public string Name { get; private set; }

        /// <summary>
        /// True from a launch until the module's program is closed.
        /// </summary>
        public bool IsLaunched { get; set; }

        /// <summary>
        /// The action of each launch; null for a launch with none.
        /// </summary>
        public List<Action> LaunchedActions { get; private set; }

        public void LaunchWithAction(Action action)
        {
            if (IsLaunched)
                throw new Exceptions.Noah_E_Module_Already_LaunchedException();

            IsLaunched = true;
            LaunchedActions.Add(action);
        }
    }
}
