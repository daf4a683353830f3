// Stand-in for the business server's patient records: a patient's sessions and their actions,
// the measurements and fittings that modules store, held in memory.
using System;
using System.Collections.Generic;

namespace Privevex.Noah.BusinessAPI
{
    public class Patient
    {
        public Patient(int id)
        {
            ID = id;
            Sessions = new List<Session>();
        }

        public int ID { get; private set; }

        public List<Session> Sessions { get; private set; }
    }

    public class Session
    {
        public Session()
        {
            Actions = new List<Action>();
        }

        public List<Action> Actions { get; private set; }
    }

    public class DataType
    {
        public DataType(int code, int format)
        {
            Code = code;
            Format = format;
        }

        public int Code { get; private set; }

        public int Format { get; private set; }
    }

    public class Action
    {
        /// <summary>
        /// The action's data in each format it can be converted to, its own format included.
        /// </summary>
        private readonly Dictionary<int, byte[]> _dataByFormat = new Dictionary<int, byte[]>();

        public Action(Module module, int code, int format, byte[] publicData, DateTime createDate)
        {
            Module = module;
            DataType = new DataType(code, format);
            PublicData = publicData;
            CreateDate = createDate;
            _dataByFormat[format] = publicData;
        }

        public Module Module { get; private set; }

        public DataType DataType { get; private set; }

        public byte[] PublicData { get; private set; }

        public DateTime CreateDate { get; private set; }

        public bool Removed { get; set; }

        /// <summary>
        /// Gives the action its data in another format, as the module that made it would convert it.
        /// </summary>
        public void AddConvertedData(int format, byte[] data)
        {
            _dataByFormat[format] = data;
        }

        /// <summary>
        /// A copy of the action in that format, or null when it has no data in it.
        /// </summary>
        public void ConvertData(int format, out Action converted)
        {
            byte[] data;
            converted = _dataByFormat.TryGetValue(format, out data)
                ? new Action(Module, DataType.Code, format, data, CreateDate)
                : null;
        }
    }
}
