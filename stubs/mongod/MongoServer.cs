// Stand-in for the MongoDB server (mongod) that holds Carmen's content database: no MongoDB server
// can be had here. It speaks the wire protocol on a TCP port for the commands that MongoDB.Driver
// sends for Carmen (handshake, ping, find/getMore/killCursors, count, insert, delete,
// createIndexes, dropIndexes, endSessions) and keeps the documents in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using MongoDB.Bson;
using MongoDB.Bson.IO;
using MongoDB.Bson.Serialization;

namespace MongoStandIn
{
    public sealed class MongoServer : IDisposable
    {
        private const int OpReply = 1, OpQuery = 2004, OpMsg = 2013;
        private readonly TcpListener _listener;
        /// <summary>
        /// Documents live only in this dictionary, so every database is empty each time the process
        /// starts, unlike mongod, which keeps data on disk.
        /// </summary>
        private readonly Dictionary<string, List<BsonDocument>> _collections = new Dictionary<string, List<BsonDocument>>();
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private int _requestId;
        private volatile bool _running;

        public MongoServer(IPAddress pAddress, int pPort)
        {
            _listener = new TcpListener(pAddress, pPort);
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 27017;
            using (var server = new MongoServer(IPAddress.Loopback, port))
            {
                server.Start();
                Console.WriteLine($"mongod stand-in listening on 127.0.0.1:{port}");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Start()
        {
            _listener.Start();
            _running = true;
            new Thread(Accept) { IsBackground = true, Name = "mongod accept" }.Start();
        }

        public void Dispose()
        {
            _running = false;
            _listener.Stop();
            lock (_clients)
                foreach (TcpClient client in _clients) client.Close();
        }

        private void Accept()
        {
            while (_running)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                lock (_clients) _clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true, Name = "mongod connection" }.Start();
            }
        }

        private void Serve(TcpClient pClient)
        {
            using (pClient)
            using (NetworkStream stream = pClient.GetStream())
            {
                var reader = new BinaryReader(stream);
                try
                {
                    while (_running)
                    {
                        int length = reader.ReadInt32();
                        int requestId = reader.ReadInt32();
                        reader.ReadInt32();
                        int opCode = reader.ReadInt32();
                        byte[] body = reader.ReadBytes(length - 16);
                        byte[] reply = opCode == OpMsg ? HandleMsg(body, requestId) : opCode == OpQuery ? HandleQuery(body, requestId) : null;
                        if (reply != null) stream.Write(reply, 0, reply.Length);
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
        }

        private byte[] HandleQuery(byte[] pBody, int pRequestId)
        {
            using (var input = new BinaryReader(new MemoryStream(pBody)))
            {
                input.ReadInt32();
                ReadCString(input);
                input.ReadInt32();
                input.ReadInt32();
                BsonDocument command = ReadDocument(input);
                // The namespace read just above is dropped, so an OP_QUERY command always runs
                // against the database "test" unless the command carries "$db"; mongod takes the
                // database from that namespace.
                BsonDocument result = Execute(command.Contains("$query") ? command["$query"].AsBsonDocument : command, new Dictionary<string, List<BsonDocument>>());
                var output = new MemoryStream();
                var writer = new BinaryWriter(output);
                writer.Write(0);
                writer.Write(Interlocked.Increment(ref _requestId));
                writer.Write(pRequestId);
                writer.Write(OpReply);
                writer.Write(0);
                writer.Write(0L);
                writer.Write(0);
                writer.Write(1);
                writer.Write(result.ToBson());
                return Finish(output);
            }
        }

        private byte[] HandleMsg(byte[] pBody, int pRequestId)
        {
            BsonDocument command = null;
            var sequences = new Dictionary<string, List<BsonDocument>>();
            using (var input = new BinaryReader(new MemoryStream(pBody)))
            {
                uint flags = input.ReadUInt32();
                long end = pBody.Length - ((flags & 1) != 0 ? 4 : 0);
                while (input.BaseStream.Position < end)
                {
                    byte kind = input.ReadByte();
                    if (kind == 0)
                    {
                        command = ReadDocument(input);
                    }
                    else
                    {
                        long start = input.BaseStream.Position;
                        int size = input.ReadInt32();
                        string name = ReadCString(input);
                        var documents = new List<BsonDocument>();
                        while (input.BaseStream.Position < start + size) documents.Add(ReadDocument(input));
                        sequences[name] = documents;
                    }
                }
            }
            BsonDocument result = Execute(command, sequences);
            var output = new MemoryStream();
            var writer = new BinaryWriter(output);
            writer.Write(0);
            writer.Write(Interlocked.Increment(ref _requestId));
            writer.Write(pRequestId);
            writer.Write(OpMsg);
            writer.Write(0);
            writer.Write((byte)0);
            writer.Write(result.ToBson());
            return Finish(output);
        }

        private static byte[] Finish(MemoryStream pOutput)
        {
            byte[] message = pOutput.ToArray();
            BitConverter.GetBytes(message.Length).CopyTo(message, 0);
            return message;
        }

        private static string ReadCString(BinaryReader pInput)
        {
            var bytes = new List<byte>();
            byte b;
            while ((b = pInput.ReadByte()) != 0) bytes.Add(b);
            return System.Text.Encoding.UTF8.GetString(bytes.ToArray());
        }

        private static BsonDocument ReadDocument(BinaryReader pInput)
        {
            int size = pInput.ReadInt32();
            pInput.BaseStream.Seek(-4, SeekOrigin.Current);
            return BsonSerializer.Deserialize<BsonDocument>(pInput.ReadBytes(size));
        }

        private List<BsonDocument> Collection(BsonDocument pCommand, string pName)
        {
            string key = pCommand.GetValue("$db", "test").AsString + "." + pCommand[pName].AsString;
            lock (_collections)
            {
                if (!_collections.TryGetValue(key, out var list)) _collections[key] = list = new List<BsonDocument>();
                return list;
            }
        }

        /// <summary>
        /// Runs one command and returns its reply document.
        /// </summary>
        public BsonDocument Execute(BsonDocument pCommand, Dictionary<string, List<BsonDocument>> pSequences)
        {
            string name = pCommand.Names.First();
            switch (name.ToLowerInvariant())
            {
                // The handshake reply is fixed: connectionId is always 1 and the wire versions
                // never change, whereas mongod reports a distinct id for each connection and its
                // own limits.
                case "ismaster":
                case "hello":
                    return new BsonDocument
                    {
                        { "ismaster", true }, { "isWritablePrimary", true }, { "helloOk", true }, { "maxBsonObjectSize", 16777216 },
                        { "maxMessageSizeBytes", 48000000 }, { "maxWriteBatchSize", 100000 }, { "localTime", DateTime.UtcNow },
                        { "logicalSessionTimeoutMinutes", 30 }, { "connectionId", 1 }, { "minWireVersion", 0 }, { "maxWireVersion", 17 },
                        { "readOnly", false }, { "ok", 1.0 }
                    };
                // The version reported here is fixed and does not describe any server that is
                // running.
                case "buildinfo":
                    return new BsonDocument { { "version", "6.0.0" }, { "versionArray", new BsonArray { 6, 0, 0, 0 } }, { "ok", 1.0 } };
                // These commands are acknowledged without doing anything: no session ends, no
                // cursor is closed and no index is dropped, unlike mongod.
                case "ping":
                case "endsessions":
                case "killcursors":
                case "dropindexes":
                    return new BsonDocument("ok", 1.0);
                // No index is created and the counts are fixed at 1 and 2, whereas mongod builds
                // the index and reports the real counts before and after.
                case "createindexes":
                    return new BsonDocument { { "numIndexesBefore", 1 }, { "numIndexesAfter", 2 }, { "ok", 1.0 } };
                case "insert":
                {
                    // Documents are stored as sent: no _id is added when one is missing, and a
                    // duplicate _id is accepted, unlike mongod, which adds _id and rejects
                    // duplicates.
                    List<BsonDocument> documents = pCommand.Contains("documents") ? pCommand["documents"].AsBsonArray.Select(a => a.AsBsonDocument).ToList() : pSequences["documents"];
                    var collection = Collection(pCommand, name);
                    lock (collection) collection.AddRange(documents.Select(d => d.DeepClone().AsBsonDocument));
                    return new BsonDocument { { "n", documents.Count }, { "ok", 1.0 } };
                }
                case "delete":
                {
                    List<BsonDocument> deletes = pCommand.Contains("deletes") ? pCommand["deletes"].AsBsonArray.Select(a => a.AsBsonDocument).ToList() : pSequences["deletes"];
                    var collection = Collection(pCommand, name);
                    int n = 0;
                    lock (collection)
                        foreach (var delete in deletes) n += collection.RemoveAll(d => Filter.Matches(d, delete["q"].AsBsonDocument));
                    return new BsonDocument { { "n", n }, { "ok", 1.0 } };
                }
                case "count":
                {
                    var collection = Collection(pCommand, name);
                    BsonDocument query = pCommand.GetValue("query", new BsonDocument()).AsBsonDocument;
                    lock (collection) return new BsonDocument { { "n", collection.Count(d => Filter.Matches(d, query)) }, { "ok", 1.0 } };
                }
                // The projection is ignored, and the whole result goes into firstBatch with cursor
                // id 0, so getMore is never needed; mongod returns batches and a live cursor when
                // more documents remain.
                case "find":
                {
                    var collection = Collection(pCommand, name);
                    BsonDocument filter = pCommand.GetValue("filter", new BsonDocument()).AsBsonDocument;
                    List<BsonDocument> found;
                    lock (collection) found = collection.Where(d => Filter.Matches(d, filter)).ToList();
                    if (pCommand.Contains("sort")) found = Filter.Sort(found, pCommand["sort"].AsBsonDocument);
                    if (pCommand.Contains("skip")) found = found.Skip(pCommand["skip"].ToInt32()).ToList();
                    if (pCommand.Contains("limit") && pCommand["limit"].ToInt32() != 0) found = found.Take(Math.Abs(pCommand["limit"].ToInt32())).ToList();
                    string ns = pCommand.GetValue("$db", "test").AsString + "." + pCommand[name].AsString;
                    return new BsonDocument { { "cursor", new BsonDocument { { "firstBatch", new BsonArray(found) }, { "id", 0L }, { "ns", ns } } }, { "ok", 1.0 } };
                }
                // This always returns an empty batch, which matches find above because find never
                // leaves a cursor open.
                case "getmore":
                    return new BsonDocument { { "cursor", new BsonDocument { { "nextBatch", new BsonArray() }, { "id", 0L }, { "ns", pCommand.GetValue("$db", "test").AsString + "." + pCommand["collection"].AsString } } }, { "ok", 1.0 } };
                default:
                    return new BsonDocument { { "ok", 0.0 }, { "errmsg", "no such command: '" + name + "'" }, { "code", 59 }, { "codeName", "CommandNotFound" } };
            }
        }
    }

    /// <summary>
    /// Query filters and sorts over documents in memory: equality, $eq, $ne, $gt, $gte, $lt, $lte,
    /// $in, $nin, $regex, $bitsAnySet, $exists, $and, $or, $nor and $not.
    /// </summary>
    public static class Filter
    {
        public static bool Matches(BsonDocument pDocument, BsonDocument pFilter)
        {
            foreach (BsonElement element in pFilter)
            {
                switch (element.Name)
                {
                    case "$and":
                        if (!element.Value.AsBsonArray.All(a => Matches(pDocument, a.AsBsonDocument))) return false;
                        break;
                    case "$or":
                        if (!element.Value.AsBsonArray.Any(a => Matches(pDocument, a.AsBsonDocument))) return false;
                        break;
                    case "$nor":
                        if (element.Value.AsBsonArray.Any(a => Matches(pDocument, a.AsBsonDocument))) return false;
                        break;
                    default:
                        if (!MatchesField(GetField(pDocument, element.Name), element.Value)) return false;
                        break;
                }
            }
            return true;
        }

        private static BsonValue GetField(BsonDocument pDocument, string pPath)
        {
            BsonValue value = pDocument;
            foreach (string part in pPath.Split('.'))
            {
                if (value is BsonDocument document && document.TryGetValue(part, out BsonValue next)) value = next;
                else return null;
            }
            return value;
        }

        private static bool MatchesField(BsonValue pValue, BsonValue pCondition)
        {
            if (pCondition is BsonRegularExpression regex) return pValue != null && Regex(pValue, regex.Pattern, regex.Options);
            if (pCondition is BsonDocument operators && operators.ElementCount > 0 && operators.Names.First().StartsWith("$"))
            {
                foreach (BsonElement op in operators)
                {
                    if (!MatchesOperator(pValue, op.Name, op.Value, operators)) return false;
                }
                return true;
            }
            return Equal(pValue, pCondition);
        }

        private static bool MatchesOperator(BsonValue pValue, string pOperator, BsonValue pArgument, BsonDocument pOperators)
        {
            switch (pOperator)
            {
                case "$eq": return Equal(pValue, pArgument);
                case "$ne": return !Equal(pValue, pArgument);
                case "$gt": return pValue != null && Compare(pValue, pArgument) > 0;
                case "$gte": return pValue != null && Compare(pValue, pArgument) >= 0;
                case "$lt": return pValue != null && Compare(pValue, pArgument) < 0;
                case "$lte": return pValue != null && Compare(pValue, pArgument) <= 0;
                case "$in": return pArgument.AsBsonArray.Any(a => Equal(pValue, a));
                case "$nin": return !pArgument.AsBsonArray.Any(a => Equal(pValue, a));
                case "$exists": return (pValue != null) == pArgument.ToBoolean();
                case "$not": return !MatchesField(pValue, pArgument);
                case "$regex":
                    return pValue != null && (pArgument is BsonRegularExpression r ? Regex(pValue, r.Pattern, r.Options) : Regex(pValue, pArgument.AsString, pOperators.GetValue("$options", "").AsString));
                case "$options": return true;
                case "$bitsAnySet":
                    return pValue != null && pValue.IsNumeric && (pValue.ToInt64() & Mask(pArgument)) != 0;
                default:
                    throw new NotSupportedException("Operator " + pOperator);
            }
        }

        private static long Mask(BsonValue pArgument)
        {
            return pArgument.IsBsonArray ? pArgument.AsBsonArray.Aggregate(0L, (mask, bit) => mask | (1L << bit.ToInt32())) : pArgument.ToInt64();
        }

        private static bool Regex(BsonValue pValue, string pPattern, string pOptions)
        {
            // Only the "i" option is honoured; mongod also accepts "m", "s" and "x", which are
            // ignored here.
            var options = pOptions.Contains("i") ? RegexOptions.IgnoreCase : RegexOptions.None;
            string text = pValue.IsString ? pValue.AsString : pValue.IsNumeric ? pValue.ToString() : null;
            return text != null && System.Text.RegularExpressions.Regex.IsMatch(text, pPattern, options);
        }

        private static bool Equal(BsonValue pValue, BsonValue pCondition)
        {
            if (pValue == null) return pCondition == null || pCondition.IsBsonNull;
            if (pValue is BsonArray array && !(pCondition is BsonArray)) return array.Any(a => Equal(a, pCondition));
            if (pValue.IsNumeric && pCondition.IsNumeric) return pValue.ToDouble() == pCondition.ToDouble();
            return pValue.Equals(pCondition);
        }

        private static int Compare(BsonValue pLeft, BsonValue pRight)
        {
            if (pLeft.IsNumeric && pRight.IsNumeric) return pLeft.ToDouble().CompareTo(pRight.ToDouble());
            return pLeft.CompareTo(pRight);
        }

        public static List<BsonDocument> Sort(List<BsonDocument> pDocuments, BsonDocument pSort)
        {
            IEnumerable<BsonDocument> sorted = pDocuments;
            IOrderedEnumerable<BsonDocument> ordered = null;
            foreach (BsonElement key in pSort)
            {
                Func<BsonDocument, BsonValue> selector = d => GetField(d, key.Name) ?? BsonNull.Value;
                var comparer = Comparer<BsonValue>.Create((a, b) => a.IsNumeric && b.IsNumeric ? a.ToDouble().CompareTo(b.ToDouble()) : a.CompareTo(b));
                bool descending = key.Value.ToInt32() < 0;
                ordered = ordered == null
                    ? (descending ? sorted.OrderByDescending(selector, comparer) : sorted.OrderBy(selector, comparer))
                    : (descending ? ordered.ThenByDescending(selector, comparer) : ordered.ThenBy(selector, comparer));
            }
            return (ordered ?? sorted).ToList();
        }
    }
}
