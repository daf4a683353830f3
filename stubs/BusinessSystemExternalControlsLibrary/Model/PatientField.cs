// Stand-in for BusinessSystemExternalControlsLibrary's PatientField: one field of the patient
// summary, by the name of the Patient property it shows.
namespace BusinessSystemExternalControlsLibrary.Model
{
    public class PatientField
    {
        public string ID { get; set; }
    }
}
