// Stand-in for the capture portal's database and file store: registered stations, batches with their
// index values, uploaded pieces, merged batch files and delivery protocols, kept in memory and written to
// state.json in the files folder, so that they outlive a restart of the stand-in.
namespace CybeTro.Capture.Stubs.Portal
{
    internal sealed class PortalStation
    {
        public long Id { get; set; }
        public string MacAddress { get; set; }
        public string StationName { get; set; }
        public string LocationCode { get; set; }
        public string SerialNumber { get; set; }
        public string DeviceName { get; set; }
        public string Version { get; set; }
    }

    internal enum PortalBatchStatus { Created, Queued, Done }

    internal sealed class PortalBatch
    {
        public long Id { get; set; }
        public string Key { get; set; }
        public int ClassID { get; set; }
        public long StationID { get; set; }
        public string UserName { get; set; }
        public Dictionary<string, string> Indexes { get; set; } = new Dictionary<string, string>();
        public string FileName { get; set; }
        public PortalBatchStatus Status { get; set; }
        public long ProtocolNumber { get; set; }
    }

    internal sealed class PortalState
    {
        // Login results; the negative values are the codes NewBatchAndObject and NewDeliveryProtocol answer.
        public const int LoginOk = 0, InvalidUser = -1, InvalidPassword = -2, InvalidBatches = -3,
            InvalidStation = -5, GeneralError = -6;

        private long _nextStationId = 1, _nextBatchId = 1, _nextProtocolNumber = 1;

        public PortalState(PortalData data, string filesFolder)
        {
            Data = data;
            FilesFolder = filesFolder;
            PiecesFolder = Path.Combine(filesFolder, "pieces");
            Directory.CreateDirectory(PiecesFolder);
            var stateFile = Path.Combine(filesFolder, "state.json");
            if (File.Exists(stateFile))
            {
                var saved = System.Text.Json.JsonSerializer.Deserialize<SavedState>(File.ReadAllText(stateFile));
                foreach (var station in saved.Stations) Stations.Add(station.Id, station);
                foreach (var batch in saved.Batches) Batches.Add(batch.Id, batch);
                foreach (var protocol in saved.Protocols) Protocols.Add(protocol.Key, protocol.Value);
                _nextStationId = Stations.Keys.DefaultIfEmpty(0).Max() + 1;
                _nextBatchId = Batches.Keys.DefaultIfEmpty(0).Max() + 1;
                _nextProtocolNumber = Protocols.Keys.DefaultIfEmpty(0).Max() + 1;
            }
        }

        private sealed class SavedState
        {
            public List<PortalStation> Stations { get; set; }
            public List<PortalBatch> Batches { get; set; }
            public Dictionary<long, long[]> Protocols { get; set; }
        }

        // Called under Sync after each change.
        public void Save()
        {
            var state = new SavedState { Stations = Stations.Values.ToList(), Batches = Batches.Values.ToList(), Protocols = Protocols };
            File.WriteAllText(Path.Combine(FilesFolder, "state.json"), System.Text.Json.JsonSerializer.Serialize(state));
        }

        public object Sync { get; } = new object();
        public PortalData Data { get; }
        public string FilesFolder { get; }
        public string PiecesFolder { get; }
        public Dictionary<long, PortalStation> Stations { get; } = new Dictionary<long, PortalStation>();
        public Dictionary<long, PortalBatch> Batches { get; } = new Dictionary<long, PortalBatch>();
        public Dictionary<long, long[]> Protocols { get; } = new Dictionary<long, long[]>();

        public int Login(string userName, string userPWD, out PortalUser user)
        {
            user = Data.Users.FirstOrDefault(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase));
            if (user == null)
                return InvalidUser;
            return user.Password == userPWD ? LoginOk : InvalidPassword;
        }

        public static string LoginMessage(int login)
        {
            return login == InvalidUser ? "Unknown user." : "Invalid password.";
        }

        public PortalLocation LocationOf(PortalUser user)
        {
            return Data.Locations.First(l => l.Code == user.LocationCode);
        }

        public PortalStation RegisterStation(string macAddress, string stationName, string locationCode)
        {
            // The same machine registering again keeps its station id and the location it was registered at.
            var station = Stations.Values.FirstOrDefault(s => s.MacAddress == macAddress && s.StationName == stationName);
            if (station == null)
            {
                station = new PortalStation { Id = _nextStationId++, MacAddress = macAddress, StationName = stationName, LocationCode = locationCode };
                Stations.Add(station.Id, station);
            }
            return station;
        }

        public PortalBatch NewBatch(int classId, long stationId, string userName)
        {
            var batch = new PortalBatch { Id = _nextBatchId++, ClassID = classId, StationID = stationId, UserName = userName };
            Batches.Add(batch.Id, batch);
            return batch;
        }

        public long NewProtocol(long[] batchIds)
        {
            var number = _nextProtocolNumber++;
            Protocols.Add(number, batchIds);
            foreach (var id in batchIds)
                Batches[id].ProtocolNumber = number;
            Save();
            return number;
        }

        // "57.0003" and "57.zip" belong to batch 57.
        public PortalBatch BatchOfFile(string fileName)
        {
            long id;
            var dot = fileName.IndexOf('.');
            if (dot > 0 && long.TryParse(fileName.Substring(0, dot), out id) && Batches.ContainsKey(id))
                return Batches[id];
            return null;
        }
    }
}
