// Stand-in for the business server's exception for a module that is launched while it runs.
using System;

namespace Privevex.Noah.Exceptions
{
    public class Noah_E_Module_Already_LaunchedException : Exception
    {
        public Noah_E_Module_Already_LaunchedException()
            : base("The module is already launched.")
        {
        }
    }
}
