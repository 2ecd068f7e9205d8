// Stand-in for the MorphoAccess terminal SDK (the real SDK and the terminals are not available
// here). This file holds the proxies a Terminal hands out - database (users), config (registry
// keys and clock), log (operation log) and key management (passwords) - plus the operation log
// entry and its enums. The proxies work on the in-memory state of the Terminal that created them:
//  - users are stored per database id as copies of the records given, keyed by record id;
//  - adding and removing users writes ENROLL / DELETE entries to the operation log (ACCESS entries
//    would come from people at the device, so nothing here creates them);
//  - a key's password is "12345" until changed, and again after ResetPassword.
using System;
using System.Collections.Generic;

namespace Morpho.MorphoAccess.Maci
{
    public class DatabaseProxy
    {
        private readonly Terminal terminal;
        private readonly int databaseId;

        internal DatabaseProxy(Terminal terminal, int databaseId)
        {
            this.terminal = terminal;
            this.databaseId = databaseId;
        }

        public bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Stores a copy of each record, replacing a stored record with the same id. A record
        /// without an id gets INVALID_PARAMETER.
        /// </summary>
        public StatusSet AddUsers(RecordSet records)
        {
            StatusSet status = new StatusSet();
            lock (terminal.Sync)
            {
                Dictionary<string, Record> users = terminal.Database(databaseId);
                foreach (Record record in records.Records)
                {
                    string id = record == null ? null : record.GetRecordId();
                    if (string.IsNullOrEmpty(id))
                    {
                        status.Add(id, StatusValue.INVALID_PARAMETER);
                        terminal.OperationLogs.Add(new OperationLog(LogAction.ENROLL, OperationLogStatus.FAILURE, id));
                        continue;
                    }
                    users[id] = record.Copy();
                    terminal.OperationLogs.Add(new OperationLog(LogAction.ENROLL, OperationLogStatus.SUCCESS, id));
                }
            }
            return status;
        }

        /// <summary>
        /// Fills each record of the set (by its id) with the stored user data fields and
        /// biometric data. An id that is not stored gets USER_NOT_FOUND and its record is left
        /// as it was.
        /// </summary>
        public StatusSet RetrieveUsers(RecordSet records)
        {
            StatusSet status = new StatusSet();
            lock (terminal.Sync)
            {
                Dictionary<string, Record> users = terminal.Database(databaseId);
                foreach (Record record in records.Records)
                {
                    string id = record == null ? null : record.GetRecordId();
                    Record stored;
                    if (id != null && users.TryGetValue(id, out stored))
                        record.CopyContentFrom(stored);
                    else
                        status.Add(id, StatusValue.USER_NOT_FOUND);
                }
            }
            return status;
        }

        /// <summary>Copies of all stored records. The argument is accepted and not used.</summary>
        public RecordSet RetrieveAllPublicFields(int flags)
        {
            RecordSet result = new RecordSet();
            lock (terminal.Sync)
            {
                foreach (Record stored in terminal.Database(databaseId).Values)
                    result.Add(stored.Copy());
            }
            return result;
        }

        /// <summary>Removes the users with these ids. An id that is not stored gets USER_NOT_FOUND.</summary>
        public StatusSet RemoveUsers(StringVector recordIds)
        {
            StatusSet status = new StatusSet();
            lock (terminal.Sync)
            {
                Dictionary<string, Record> users = terminal.Database(databaseId);
                foreach (string id in recordIds)
                {
                    if (id != null && users.Remove(id))
                    {
                        terminal.OperationLogs.Add(new OperationLog(LogAction.DELETE, OperationLogStatus.SUCCESS, id));
                    }
                    else
                    {
                        status.Add(id, StatusValue.USER_NOT_FOUND);
                        terminal.OperationLogs.Add(new OperationLog(LogAction.DELETE, OperationLogStatus.FAILURE, id));
                    }
                }
            }
            return status;
        }

        public void EraseDatabase()
        {
            lock (terminal.Sync)
            {
                Dictionary<string, Record> users = terminal.Database(databaseId);
                foreach (string id in users.Keys)
                    terminal.OperationLogs.Add(new OperationLog(LogAction.DELETE, OperationLogStatus.SUCCESS, id));
                users.Clear();
            }
        }

        public uint GetUsedRecords()
        {
            lock (terminal.Sync)
            {
                return (uint)terminal.Database(databaseId).Count;
            }
        }
    }

    public class ConfigProxy
    {
        private readonly Terminal terminal;

        internal ConfigProxy(Terminal terminal)
        {
            this.terminal = terminal;
        }

        /// <summary>Stores each parameter as a registry key. A parameter without a key gets INVALID_PARAMETER.</summary>
        public StatusSet SendParameterSet(ParameterSet parameterSet)
        {
            StatusSet status = new StatusSet();
            lock (terminal.Sync)
            {
                foreach (Parameter parameter in parameterSet.Parameters)
                {
                    if (parameter == null || parameter.Key == null)
                        status.Add(null, StatusValue.INVALID_PARAMETER);
                    else
                        terminal.RegistryKeys[parameter.Key] = parameter.Value;
                }
            }
            return status;
        }

        /// <summary>Adds every stored registry key to the given set.</summary>
        public StatusSet RetrieveAllRegistryKeys(ParameterSet parameterSet)
        {
            lock (terminal.Sync)
            {
                foreach (KeyValuePair<string, string> key in terminal.RegistryKeys)
                    parameterSet.Add(new Parameter(key.Key, key.Value));
            }
            return new StatusSet();
        }

        /// <summary>
        /// The clock as last set, or the host time when the Terminal was created if it was never
        /// set. It does not run on by itself.
        /// </summary>
        public DateTimeSettings RetrieveLocalDateTimeSettings()
        {
            DateTimeSettings copy = new DateTimeSettings();
            lock (terminal.Sync)
            {
                copy.SetDateTime(terminal.Clock.GetDateTime());
            }
            return copy;
        }

        public StatusSet UpdateLocalDateTimeSettings(DateTimeSettings settings)
        {
            StatusSet status = new StatusSet();
            if (settings == null || settings.GetDateTime() == null)
            {
                status.Add(null, StatusValue.INVALID_PARAMETER);
                return status;
            }
            lock (terminal.Sync)
            {
                terminal.Clock.SetDateTime(settings.GetDateTime());
            }
            return status;
        }
    }

    public enum LogAction
    {
        ACCESS,
        ENROLL,
        DELETE
    }

    public enum OperationLogStatus
    {
        SUCCESS,
        FAILURE
    }

    /// <summary>One entry of the terminal's operation log.</summary>
    public class OperationLog
    {
        private readonly LogAction action;
        private readonly OperationLogStatus status;
        private readonly string userId;

        public OperationLog(LogAction action, OperationLogStatus status, string userId)
        {
            this.action = action;
            this.status = status;
            this.userId = userId;
        }

        public LogAction GetAction()
        {
            return action;
        }

        public OperationLogStatus GetStatus()
        {
            return status;
        }

        public string GetUserId()
        {
            return userId;
        }
    }

    public class LogProxy
    {
        private readonly Terminal terminal;

        internal LogProxy(Terminal terminal)
        {
            this.terminal = terminal;
        }

        /// <summary>All operation log entries so far, oldest first. Reading does not clear the log.</summary>
        public List<OperationLog> RetrieveOperationLogs()
        {
            lock (terminal.Sync)
            {
                return new List<OperationLog>(terminal.OperationLogs);
            }
        }
    }

    public class KeyManagementSystem
    {
        private readonly Terminal terminal;

        internal KeyManagementSystem(Terminal terminal)
        {
            this.terminal = terminal;
        }

        /// <summary>Sets the key's password back to the default "12345".</summary>
        public void ResetPassword(int keyId)
        {
            lock (terminal.Sync)
            {
                terminal.Passwords[keyId] = Terminal.DefaultPassword;
            }
        }

        /// <summary>Throws UnauthorizedAccessException when oldPassword is not the key's current password.</summary>
        public void ChangePassword(int keyId, string oldPassword, string newPassword)
        {
            lock (terminal.Sync)
            {
                string current;
                if (!terminal.Passwords.TryGetValue(keyId, out current))
                    current = Terminal.DefaultPassword;
                if (current != oldPassword)
                    throw new UnauthorizedAccessException("Wrong current password for key " + keyId + ".");
                terminal.Passwords[keyId] = newPassword;
            }
        }
    }
}
