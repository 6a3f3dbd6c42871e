// Stand-in for the capture portal's SOAP service RMWSCapture (document/literal, namespace urn:RMWSCapture),
// answering the web methods that the client's workers call through the SOAP client's RMWSCapture proxy.
using System.ServiceModel;
using CybeTro.Capture.Services.Client;

namespace CybeTro.Capture.Stubs.Portal
{
    [ServiceContract(Namespace = "urn:RMWSCapture")]
    public sealed class RMWSCaptureService
    {
        private readonly PortalState _portal;

        internal RMWSCaptureService(PortalState portal)
        {
            _portal = portal;
        }

        private PortalData Data
        {
            get { return _portal.Data; }
        }

        // Definition replies carry an empty ErrorMessage when the login is good, else the reason.
        private string DefinitionError(string userName, string userPWD)
        {
            PortalUser user;
            var login = _portal.Login(userName, userPWD, out user);
            return login == PortalState.LoginOk ? string.Empty : PortalState.LoginMessage(login);
        }

        private static T[] Select<T>(string error, IEnumerable<T> items)
        {
            return error.Length == 0 ? items.ToArray() : new T[0];
        }

        [OperationContract(Action = "urn:RMWSCapture/ConnectivityTest")]
        public string ConnectivityTest(string message)
        {
            return message;
        }

        [OperationContract(Action = "urn:RMWSCapture/ValidateUser")]
        public string ValidateUser(string userName, string userPWD)
        {
            var error = DefinitionError(userName, userPWD);
            return error.Length == 0 ? "OK" : error;
        }

        [OperationContract(Action = "urn:RMWSCapture/ValidateUserAndVersion")]
        public string ValidateUserAndVersion(string userName, string userPWD, string version)
        {
            return ValidateUser(userName, userPWD);
        }

        [OperationContract(Action = "urn:RMWSCapture/GetLocationNameFromUser")]
        public string GetLocationNameFromUser(string userName, string userPWD)
        {
            PortalUser user;
            var login = _portal.Login(userName, userPWD, out user);
            return login == PortalState.LoginOk ? _portal.LocationOf(user).Name : "ER - " + PortalState.LoginMessage(login);
        }

        [OperationContract(Action = "urn:RMWSCapture/RegisterStation")]
        public RMWSCaptureStationRegister RegisterStation(string userName, string userPWD, string macAddress, string stationName, int hasWebCam)
        {
            PortalUser user;
            var login = _portal.Login(userName, userPWD, out user);
            if (login != PortalState.LoginOk)
                return new RMWSCaptureStationRegister { ErrorMessage = PortalState.LoginMessage(login) };
            var location = _portal.LocationOf(user);
            lock (_portal.Sync)
            {
                var station = _portal.RegisterStation(macAddress, stationName, location.Code);
                _portal.Save();
                return new RMWSCaptureStationRegister
                {
                    ErrorMessage = string.Empty,
                    StationID = station.Id,
                    LocationCode = location.Code,
                    LocationName = location.Name,
                    ScannerIP = location.ScannerIP
                };
            }
        }

        [OperationContract(Action = "urn:RMWSCapture/RegisterStationInformation")]
        public string RegisterStationInformation(string userName, string userPWD, long stationID, string serialNumber, string deviceName, string version, string encryptionVersion)
        {
            PortalUser user;
            var login = _portal.Login(userName, userPWD, out user);
            if (login != PortalState.LoginOk)
                return "ER - " + PortalState.LoginMessage(login);
            lock (_portal.Sync)
            {
                PortalStation station;
                if (!_portal.Stations.TryGetValue(stationID, out station))
                    return "ER - Unknown station.";
                station.SerialNumber = serialNumber;
                station.DeviceName = deviceName;
                station.Version = version;
                _portal.Save();
                return Data.Locations.First(l => l.Code == station.LocationCode).Name;
            }
        }

        [OperationContract(Action = "urn:RMWSCapture/GetListBoxDefinition")]
        public RMWSListBoxDefinition GetListBoxDefinition(string userName, string userPWD, int listBoxID)
        {
            var error = DefinitionError(userName, userPWD);
            return new RMWSListBoxDefinition
            {
                ErrorMessage = error,
                ListBoxes = Select(error, Data.ListBoxes.Where(l => listBoxID == 0 || l.ListBoxID == listBoxID))
            };
        }

        [OperationContract(Action = "urn:RMWSCapture/GetListBoxRequiredDefinition")]
        public RMWSListBoxRequiredDefinition GetListBoxRequiredDefinition(string userName, string userPWD)
        {
            var error = DefinitionError(userName, userPWD);
            return new RMWSListBoxRequiredDefinition { ErrorMessage = error, ListBoxes = Select(error, Data.ListBoxesRequired) };
        }

        [OperationContract(Action = "urn:RMWSCapture/GetLinkedListBoxDefinition")]
        public RMWSLinkedListBoxDefinition GetLinkedListBoxDefinition(string userName, string userPWD, int linkedListBoxID)
        {
            var error = DefinitionError(userName, userPWD);
            return new RMWSLinkedListBoxDefinition
            {
                ErrorMessage = error,
                LinkedListBoxes = Select(error, Data.LinkedListBoxes.Where(l => linkedListBoxID == 0 || l.LinkedListBoxID == linkedListBoxID))
            };
        }

        // A relation id other than 0 selects the relations of that parent linked list box.
        [OperationContract(Action = "urn:RMWSCapture/GetLinkedListBoxRelationDefinition")]
        public RMWSLinkedListBoxRelationDefinition GetLinkedListBoxRelationDefinition(string userName, string userPWD, int relationID)
        {
            var error = DefinitionError(userName, userPWD);
            return new RMWSLinkedListBoxRelationDefinition
            {
                ErrorMessage = error,
                LinkedListBoxesRelation = Select(error, Data.LinkedListBoxesRelation.Where(r => relationID == 0 || r.ParentLinkedListBoxID == relationID))
            };
        }

        [OperationContract(Action = "urn:RMWSCapture/GetSourceDefinition")]
        public RMWSSourceDefinition GetSourceDefinition(string userName, string userPWD, string sourceCode)
        {
            var error = DefinitionError(userName, userPWD);
            return new RMWSSourceDefinition
            {
                ErrorMessage = error,
                Sources = Select(error, Data.Sources.Where(s => string.IsNullOrEmpty(sourceCode) || s.SourceCode == sourceCode))
            };
        }

        [OperationContract(Action = "urn:RMWSCapture/GetClass31Definition")]
        public RMWSClass31Definition GetClass31Definition(string userName, string userPWD, string classCode)
        {
            var error = DefinitionError(userName, userPWD);
            var classes = Select(error, Data.Classes.Where(c => string.IsNullOrEmpty(classCode) || c.ClassCode == classCode));
            return new RMWSClass31Definition { ErrorMessage = error, numClasses = classes.Length, Classes = classes };
        }

        [OperationContract(Action = "urn:RMWSCapture/GetTypeDefinition")]
        public RMWSTypeDefinition GetTypeDefinition(string userName, string userPWD, string typeCode)
        {
            var error = DefinitionError(userName, userPWD);
            return new RMWSTypeDefinition
            {
                ErrorMessage = error,
                Types = Select(error, Data.Types.Where(t => string.IsNullOrEmpty(typeCode) || t.TypeCode == typeCode))
            };
        }

        [OperationContract(Action = "urn:RMWSCapture/GetSourceClassTypeDefinition")]
        public RMWSSourceClassTypeDefinition GetSourceClassTypeDefinition(string userName, string userPWD)
        {
            var error = DefinitionError(userName, userPWD);
            return new RMWSSourceClassTypeDefinition { ErrorMessage = error, SourceClassType = Select(error, Data.SourceClassType) };
        }

        [OperationContract(Action = "urn:RMWSCapture/GetModulesDefinition")]
        public RMWSModuleDefinition GetModulesDefinition(string userName, string userPWD, string moduleURL)
        {
            var error = DefinitionError(userName, userPWD);
            return new RMWSModuleDefinition
            {
                ErrorMessage = error,
                Modules = Select(error, Data.Modules.Where(m => string.IsNullOrEmpty(moduleURL) || m.ModuleURL == moduleURL))
            };
        }

        [OperationContract(Action = "urn:RMWSCapture/GetSettings")]
        public CaptureSettings GetSettings(string userName, string userPWD)
        {
            var error = DefinitionError(userName, userPWD);
            return error.Length == 0 ? Data.Settings : new CaptureSettings { ErrorMessage = error };
        }

        // indices: ">|key|user|yyyy-MM-dd HH:mm|" then "|code=value" for each index.
        [OperationContract(Action = "urn:RMWSCapture/NewBatchAndObject")]
        public long NewBatchAndObject(string userName, string userPWD, long stationID, int classID, string indices)
        {
            PortalUser user;
            var login = _portal.Login(userName, userPWD, out user);
            if (login != PortalState.LoginOk)
                return login;
            var fields = (indices ?? string.Empty).Split('|');
            if (fields.Length < 5 || fields[0] != ">" || !Data.Classes.Any(c => c.ClassID == classID && c.IsCapture))
                return PortalState.GeneralError;
            lock (_portal.Sync)
            {
                if (!_portal.Stations.ContainsKey(stationID))
                    return PortalState.InvalidStation;
                var batch = _portal.NewBatch(classID, stationID, user.UserName);
                batch.Key = fields[1];
                foreach (var field in fields.Skip(5).Where(f => f.Contains('=')))
                    batch.Indexes[field.Substring(0, field.IndexOf('='))] = field.Substring(field.IndexOf('=') + 1);
                _portal.Save();
                return batch.Id;
            }
        }

        [OperationContract(Action = "urn:RMWSCapture/QueueBatch")]
        public string QueueBatch(string userName, string userPWD, long batchID)
        {
            PortalUser user;
            var login = _portal.Login(userName, userPWD, out user);
            if (login != PortalState.LoginOk)
                return "ER - " + PortalState.LoginMessage(login);
            lock (_portal.Sync)
            {
                PortalBatch batch;
                if (!_portal.Batches.TryGetValue(batchID, out batch))
                    return "ER_BATCHNOTFOUND";
                if (batch.FileName == null || !File.Exists(Path.Combine(_portal.FilesFolder, batch.FileName)))
                    return "ER_FILENOTFOUND";
                if (batch.Status != PortalBatchStatus.Created)
                    return "BK";
                batch.Status = PortalBatchStatus.Queued;
                _portal.Save();
                return "OK";
            }
        }

        // The import of a queued batch runs when its status is asked for; a batch not queued yet answers "NQ".
        [OperationContract(Action = "urn:RMWSCapture/CheckStatus")]
        public string CheckStatus(string userName, string userPWD, long batchID)
        {
            PortalUser user;
            var login = _portal.Login(userName, userPWD, out user);
            if (login != PortalState.LoginOk)
                return "ER - " + PortalState.LoginMessage(login);
            lock (_portal.Sync)
            {
                PortalBatch batch;
                if (!_portal.Batches.TryGetValue(batchID, out batch))
                    return "BATCHNOTFOUND";
                if (batch.Status == PortalBatchStatus.Created)
                    return "NQ";
                batch.Status = PortalBatchStatus.Done;
                _portal.Save();
                return "OK";
            }
        }

        // batchIDs: comma-separated, e.g. "12,15,20".
        [OperationContract(Action = "urn:RMWSCapture/NewDeliveryProtocol")]
        public long NewDeliveryProtocol(string userName, string userPWD, long stationID, string batchIDs)
        {
            PortalUser user;
            var login = _portal.Login(userName, userPWD, out user);
            if (login != PortalState.LoginOk)
                return login;
            lock (_portal.Sync)
            {
                if (!_portal.Stations.ContainsKey(stationID))
                    return PortalState.InvalidStation;
                var ids = new List<long>();
                foreach (var text in (batchIDs ?? string.Empty).Split(','))
                {
                    long id;
                    if (!long.TryParse(text.Trim(), out id) || !_portal.Batches.ContainsKey(id))
                        return PortalState.InvalidBatches;
                    ids.Add(id);
                }
                return _portal.NewProtocol(ids.ToArray());
            }
        }
    }
}
