// Stand-in for the business server's patient manager: patient comments held in memory, per
// patient and comment type, as the bytes they were put with (UTF-16 text).
using System.Collections.Generic;
using System.Text;

namespace PatientManagerServer
{
    public class SimpleTextComment
    {
        public string Comments { get; set; }
    }

    public class PatientManager
    {
        private readonly Dictionary<KeyValuePair<int, int>, byte[]> _comments = new Dictionary<KeyValuePair<int, int>, byte[]>();

        public void PutPatientComments(int patientId, int type, byte[] data, out int result)
        {
            _comments[new KeyValuePair<int, int>(patientId, type)] = data;
            result = 0;
        }

        /// <summary>
        /// Hands back a SimpleTextComment, or leaves comment as it is when none is stored.
        /// </summary>
        public void GetPatientComments(int patientId, int type, ref object comment)
        {
            byte[] data;
            if (_comments.TryGetValue(new KeyValuePair<int, int>(patientId, type), out data))
                comment = new SimpleTextComment { Comments = Encoding.Unicode.GetString(data) };
        }
    }
}
