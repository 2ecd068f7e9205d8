// Stand-in for the MorphoAccess terminal SDK (the real SDK and the terminals are not available
// here). This file holds the data classes exchanged with the terminal: byte and string vectors,
// biometric data, user records and record sets with their iterators, statuses and status sets,
// the user access rule, parameters and the date/time settings. They only hold what they are given.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Morpho.MorphoAccess.Maci
{
    public class ByteVector : IEnumerable<byte>
    {
        private readonly List<byte> bytes = new List<byte>();

        public ByteVector()
        {
        }

        internal ByteVector(IEnumerable<byte> content)
        {
            bytes.AddRange(content);
        }

        public void Add(byte value)
        {
            bytes.Add(value);
        }

        public byte[] ToArray()
        {
            return bytes.ToArray();
        }

        public IEnumerator<byte> GetEnumerator()
        {
            return bytes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class StringVector : IEnumerable<string>
    {
        private readonly List<string> items = new List<string>();

        public void Add(string value)
        {
            items.Add(value);
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator<string> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public enum BioDataType
    {
        BDT_RAW
    }

    /// <summary>Template format. Callers also cast other int values to it.</summary>
    public enum BioDataFormat
    {
        BDF_UNKNOWN = 0
    }

    /// <summary>One biometric template; the identifier is the finger index.</summary>
    public class BioData
    {
        private readonly byte[] data;
        private readonly BioDataType type;
        private readonly BioDataFormat format;
        private readonly int identifier;

        public BioData(ByteVector data, BioDataType type, BioDataFormat format, int identifier)
        {
            this.data = data == null ? new byte[0] : data.ToArray();
            this.type = type;
            this.format = format;
            this.identifier = identifier;
        }

        public ByteVector GetData()
        {
            return new ByteVector(data);
        }

        public BioDataFormat GetFormat()
        {
            return format;
        }

        public int GetIdentifier()
        {
            return identifier;
        }

        internal BioData Copy()
        {
            return new BioData(new ByteVector(data), type, format, identifier);
        }
    }

    public enum DuplicateTemplateDetection
    {
        ID_IS_IN_DATABASE
    }

    public interface IRecord
    {
        void SetRecordId(string recordId);
        void SetUserDataField(string name, byte[] value);
        void SetNoCheckOnTemplate(DuplicateTemplateDetection detection);
        void AddBioData(BioData bioData);
    }

    /// <summary>A user record: id, named user data fields and biometric data.</summary>
    public class Record : IRecord
    {
        private string recordId;
        private readonly Dictionary<string, byte[]> userDataFields = new Dictionary<string, byte[]>();
        private readonly List<BioData> bioDataList = new List<BioData>();
        private DuplicateTemplateDetection noCheckOnTemplate;

        public Record()
        {
        }

        public Record(string recordId)
        {
            this.recordId = recordId;
        }

        public string GetRecordId()
        {
            return recordId;
        }

        public void SetRecordId(string recordId)
        {
            this.recordId = recordId;
        }

        public void SetUserDataField(string name, byte[] value)
        {
            userDataFields[name] = value == null ? new byte[0] : (byte[])value.Clone();
        }

        /// <summary>Throws KeyNotFoundException when the record has no field of that name.</summary>
        public ByteVector GetUserDataField(string name)
        {
            byte[] value;
            if (!userDataFields.TryGetValue(name, out value))
                throw new KeyNotFoundException("Record " + recordId + " has no user data field '" + name + "'.");
            return new ByteVector(value);
        }

        public void SetNoCheckOnTemplate(DuplicateTemplateDetection detection)
        {
            noCheckOnTemplate = detection;
        }

        /// <summary>
        /// Appends the biometric data. Adding the very same BioData object again is ignored, so a
        /// record never holds one object twice.
        /// </summary>
        public void AddBioData(BioData bioData)
        {
            if (bioData == null || bioDataList.Contains(bioData))
                return;
            bioDataList.Add(bioData);
        }

        public uint GetBioDataListSize()
        {
            return (uint)bioDataList.Count;
        }

        /// <summary>Returns null for an index past the end.</summary>
        public BioData GetBioData(uint index)
        {
            return index < bioDataList.Count ? bioDataList[(int)index] : null;
        }

        internal Record Copy()
        {
            Record copy = new Record(recordId);
            copy.CopyContentFrom(this);
            return copy;
        }

        // Replaces fields and biometric data with copies of the source's; the id is kept.
        internal void CopyContentFrom(Record source)
        {
            userDataFields.Clear();
            foreach (KeyValuePair<string, byte[]> field in source.userDataFields)
                userDataFields[field.Key] = (byte[])field.Value.Clone();
            bioDataList.Clear();
            foreach (BioData bioData in source.bioDataList)
                bioDataList.Add(bioData.Copy());
            noCheckOnTemplate = source.noCheckOnTemplate;
        }
    }

    public interface IRecordSetIterator
    {
        bool HasNext();
        Record Next();
    }

    public class RecordSetIterator : IRecordSetIterator
    {
        private readonly List<Record> records;
        private int position;

        internal RecordSetIterator(List<Record> records)
        {
            this.records = records;
        }

        public bool HasNext()
        {
            return position < records.Count;
        }

        public Record Next()
        {
            if (!HasNext())
                throw new InvalidOperationException("No more records.");
            return records[position++];
        }
    }

    public class RecordSet
    {
        private readonly List<Record> records = new List<Record>();

        public void Add(Record record)
        {
            records.Add(record);
        }

        public void Clear()
        {
            records.Clear();
        }

        public int Count()
        {
            return records.Count;
        }

        /// <summary>Iterates over a snapshot of the records at the time of the call.</summary>
        public RecordSetIterator Iterator()
        {
            return new RecordSetIterator(new List<Record>(records));
        }

        internal List<Record> Records
        {
            get { return records; }
        }
    }

    public enum StatusValue
    {
        OK = 0,
        ST_OK = OK,
        ADDITIONNAL_INFO,
        FP_ALREADY_EXISTS,
        USER_NOT_FOUND,
        INVALID_PARAMETER
    }

    /// <summary>Status of one identifier within an operation.</summary>
    public class Status
    {
        private readonly string identifier;
        private readonly StatusValue value;

        internal Status(string identifier, StatusValue value)
        {
            this.identifier = identifier;
            this.value = value;
        }

        public string GetIdentifier()
        {
            return identifier;
        }

        public StatusValue GetValue()
        {
            return value;
        }

        public bool IsWarning()
        {
            return value == StatusValue.ADDITIONNAL_INFO;
        }

        public bool IsError()
        {
            return value != StatusValue.OK && !IsWarning();
        }
    }

    public class StatusSetIterator
    {
        private readonly List<Status> statuses;
        private int position;

        internal StatusSetIterator(List<Status> statuses)
        {
            this.statuses = statuses;
        }

        public bool HasNext()
        {
            return position < statuses.Count;
        }

        public Status Next()
        {
            if (!HasNext())
                throw new InvalidOperationException("No more statuses.");
            return statuses[position++];
        }
    }

    public interface IStatusSet
    {
        StatusValue GetGlobalStatus();
    }

    /// <summary>
    /// Result of an operation: a global status (OK when new) and the per-identifier statuses added
    /// to it. The first error added becomes the global status.
    /// </summary>
    public class StatusSet : IStatusSet
    {
        private readonly List<Status> statuses = new List<Status>();
        private StatusValue globalStatus = StatusValue.OK;

        public StatusValue GetGlobalStatus()
        {
            return globalStatus;
        }

        public StatusSetIterator Iterator()
        {
            return new StatusSetIterator(new List<Status>(statuses));
        }

        internal void Add(string identifier, StatusValue value)
        {
            Status status = new Status(identifier, value);
            statuses.Add(status);
            if (status.IsError() && globalStatus == StatusValue.OK)
                globalStatus = value;
        }
    }

    public enum UserAccessFaceAuthRuleType
    {
        FPFU
    }

    /// <summary>Access rule of a user, stored in the record in serialized form.</summary>
    public class Ma5gUserAccessRule
    {
        private bool allowBioSubstitution;
        private bool controlCheckFingerBioControl;
        private bool controlCheckPinControl;
        private UserAccessFaceAuthRuleType controlCheckUserAccessFaceAuthRule;
        private bool referenceCheckSmartCard;
        private bool referenceCheckTerminal;
        private bool triggerCheckContactless;
        private bool triggerCheckExternalPort;
        private bool triggerCheckFingerBio;
        private bool triggerCheckKeyboard;

        public void SetAllowBioSubstitution(bool value) { allowBioSubstitution = value; }
        public void SetControlCheckFingerBioControl(bool value) { controlCheckFingerBioControl = value; }
        public void SetControlCheckPinControl(bool value) { controlCheckPinControl = value; }
        public void SetControlCheckUserAccessFaceAuthRule(UserAccessFaceAuthRuleType value) { controlCheckUserAccessFaceAuthRule = value; }
        public void SetReferenceCheckSmartCard(bool value) { referenceCheckSmartCard = value; }
        public void SetReferenceCheckTerminal(bool value) { referenceCheckTerminal = value; }
        public void SetTriggerCheckContactless(bool value) { triggerCheckContactless = value; }
        public void SetTriggerCheckExternalPort(bool value) { triggerCheckExternalPort = value; }
        public void SetTriggerCheckFingerBio(bool value) { triggerCheckFingerBio = value; }
        public void SetTriggerCheckKeyboard(bool value) { triggerCheckKeyboard = value; }

        /// <summary>
        /// Stand-in layout, 3 bytes: the nine flags as bits 0..8 of a little-endian 16-bit value
        /// (bit 0 = allow bio substitution, then control checks, reference checks and trigger
        /// checks in setter order), then one byte with the face rule.
        /// </summary>
        public byte[] Serialize()
        {
            bool[] flags =
            {
                allowBioSubstitution, controlCheckFingerBioControl, controlCheckPinControl,
                referenceCheckSmartCard, referenceCheckTerminal, triggerCheckContactless,
                triggerCheckExternalPort, triggerCheckFingerBio, triggerCheckKeyboard
            };
            int bits = 0;
            for (int i = 0; i < flags.Length; i++)
            {
                if (flags[i])
                    bits |= 1 << i;
            }
            return new byte[] { (byte)(bits & 0xFF), (byte)(bits >> 8), (byte)controlCheckUserAccessFaceAuthRule };
        }
    }

    /// <summary>One registry key and its value.</summary>
    public class Parameter
    {
        public Parameter(string key, string value)
        {
            Key = key;
            Value = value;
        }

        internal string Key { get; private set; }

        internal string Value { get; private set; }
    }

    public class ParameterSet
    {
        private readonly List<Parameter> parameters = new List<Parameter>();

        public void Add(Parameter parameter)
        {
            parameters.Add(parameter);
        }

        /// <summary>
        /// Value of the last parameter added with that key. Throws KeyNotFoundException when
        /// there is none.
        /// </summary>
        public string GetParameter(string key)
        {
            for (int i = parameters.Count - 1; i >= 0; i--)
            {
                if (parameters[i].Key == key)
                    return parameters[i].Value;
            }
            throw new KeyNotFoundException("No parameter '" + key + "'.");
        }

        internal List<Parameter> Parameters
        {
            get { return parameters; }
        }
    }

    /// <summary>Terminal clock setting, as text in the form yyyyMMddTHHmmss.</summary>
    public class DateTimeSettings
    {
        private string dateTime;

        public string GetDateTime()
        {
            return dateTime;
        }

        public void SetDateTime(string dateTime)
        {
            this.dateTime = dateTime;
        }
    }
}
