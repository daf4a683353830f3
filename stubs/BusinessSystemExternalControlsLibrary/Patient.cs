// Stand-in for BusinessSystemExternalControlsLibrary's Patient: the contact record whose
// properties the contact-information panel reads by name.
using System;

namespace BusinessSystemExternalControlsLibrary
{
    public class Patient
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public DateTime DateOfBirth { get; set; }

        /// <summary>
        /// 1 male, 2 female.
        /// </summary>
        public int Gender { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }
    }
}
