// Stand-in for SQL Server, which cannot be had here: it speaks the part of SQL Server's wire protocol
// (TDS 7.4) that System.Data.SqlClient uses, on loopback, and hands the SQL on to SQLite
// (Microsoft.Data.Sqlite), translating only the T-SQL that the schema and the project's SQL use.
// Logins are taken as they come. Usage: SqlServerStandIn PORT SCHEMA.sql DATABASE.db
// (the database is made from the schema when the file is missing).
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

var connectionString = new SqliteConnectionStringBuilder { DataSource = args[2], ForeignKeys = true }.ToString();
if (!File.Exists(args[2]))
{
    using var db = new SqliteConnection(connectionString);
    db.Open();
    foreach (var batch in Regex.Split(File.ReadAllText(args[1]), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
    {
        using var cmd = db.CreateCommand();
        cmd.CommandText = Tds.Translate(batch);
        cmd.ExecuteNonQuery();
    }
}
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new Tds(client, connectionString).Serve());
}

class Tds(TcpClient client, string connectionString)
{
    readonly Stream net = client.GetStream();
    readonly SqliteConnection db = new(connectionString);
    readonly MemoryStream reply = new();
    byte[] msg;
    int pos;

    /// <summary>
    /// SQL Server's SCOPE_IDENTITY() gives the identity from the last insert in the current scope
    /// as a numeric value, or NULL if there was none; SQLite's last_insert_rowid() gives the
    /// connection's last inserted rowid as an integer, 0 if none.
    /// </summary>
    public static string Translate(string sql) => Regex.Replace(
        Regex.Replace(sql, @"\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", RegexOptions.IgnoreCase),
        @"\bINT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);

    public void Serve()
    {
        using (client)
        using (db)
            try
            {
                db.Open();
                for (; ; Send())
                {
                    int type = ReadMessage();
                    if (type == 0x12) // PRELOGIN: VERSION, ENCRYPTION = not supported
                        reply.Write([0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 0x02]);
                    else if (type == 0x10) // LOGIN7: collation, LOGINACK, DONE
                    {
                        reply.Write([0xE3, 8, 0, 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0]);
                        reply.Write([0xAD, 16, 0, 1, 0x74, 0, 0, 4, 3, (byte)'S', 0, (byte)'Q', 0, (byte)'L', 0, 16, 0, 0, 0]);
                        Done(0, 0, 0);
                    }
                    else if (type == 0x06) // attention
                        Done(0x20, 0, 0);
                    else
                        try
                        {
                            pos = BitConverter.ToInt32(msg, 0); // past ALL_HEADERS
                            if (type == 0x01) // SQL batch
                                Execute(Encoding.Unicode.GetString(msg, pos, msg.Length - pos), []);
                            else
                                Execute(Rpc());
                        }
                        catch (Exception e) when (e is not IOException)
                        {
                            Error(e);
                        }
                }
            }
            catch (IOException)
            {
            }
    }

    // RPC of sp_executesql (proc id 10): @stmt, @params, then the parameters' values
    List<(string, object)> Rpc()
    {
        var values = new List<(string, object)>();
        for (pos += 6; pos < msg.Length;)
        {
            var name = Encoding.Unicode.GetString(msg, pos + 1, msg[pos] * 2);
            pos += 1 + msg[pos] * 2 + 1;
            values.Add((name, Value(msg[pos++])));
        }
        return values;
    }

    object Value(byte type)
    {
        if (type == 0x26) // INTN
        {
            int length = msg[pos + 1];
            pos += 2 + length;
            return length == 0 ? DBNull.Value : length == 4 ? BitConverter.ToInt32(msg, pos - 4) : BitConverter.ToInt64(msg, pos - 8);
        }
        // Only INTN and NVARCHAR parameters are read here; SQL Server accepts other parameter
        // types, which in this stub end the request with an error.
        if (type != 0xE7) throw new NotSupportedException($"parameter type 0x{type:X2} is not served");
        int bytes = BitConverter.ToUInt16(msg, pos + 7); // after max length, collation
        pos += 9 + (bytes == 0xFFFF ? 0 : bytes);
        return bytes == 0xFFFF ? DBNull.Value : Encoding.Unicode.GetString(msg, pos - bytes, bytes);
    }

    void Execute(List<(string, object)> rpc) => Execute((string)rpc[0].Item2, rpc.Skip(2));

    void Execute(string sql, IEnumerable<(string, object)> values)
    {
        using var cmd = db.CreateCommand();
        cmd.CommandText = Translate(sql);
        foreach (var (name, value) in values) cmd.Parameters.AddWithValue(name, value);
        using var reader = cmd.ExecuteReader();
        var verb = Regex.Match(sql, @"^\W*(\w+)").Groups[1].Value.ToUpperInvariant();
        byte command = verb switch { "INSERT" => 0xC3, "UPDATE" => 0xC5, "DELETE" => 0xC4, _ => 0xC1 };
        int reported = 0;
        do
        {
            if (reader.FieldCount == 0) continue;
            if (reader.RecordsAffected > reported)
            {
                Done(0x11, command, reader.RecordsAffected - reported);
                reported = reader.RecordsAffected;
            }
            Result(reader);
        } while (reader.NextResult());
        Done(0x10, command, Math.Max(0, reader.RecordsAffected - reported));
    }

    // COLMETADATA, ROWs, DONE: columns holding only integers go as int, the rest as nvarchar
    void Result(SqliteDataReader reader)
    {
        int n = reader.FieldCount;
        var declared = Enumerable.Range(0, n).Select(reader.GetDataTypeName).ToArray();
        var rows = new List<object[]>();
        while (reader.Read())
        {
            var row = new object[n];
            reader.GetValues(row);
            rows.Add(row);
        }
        var isInt = Enumerable.Range(0, n).Select(i => rows.All(r => r[i] is long or DBNull)
            && (declared[i].Contains("INT", StringComparison.OrdinalIgnoreCase) || rows.Any(r => r[i] is long))).ToArray();
        reply.Write([0x81, (byte)n, (byte)(n >> 8)]);
        for (int i = 0; i < n; i++)
        {
            reply.Write([0, 0, 0, 0, 1, 0, .. isInt[i] ? [0x26, 4] : new byte[] { 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34 }]);
            var name = Encoding.Unicode.GetBytes(reader.GetName(i));
            reply.WriteByte((byte)(name.Length / 2));
            reply.Write(name);
        }
        foreach (var row in rows)
        {
            reply.WriteByte(0xD1);
            for (int i = 0; i < n; i++)
                if (isInt[i])
                    reply.Write(row[i] is long v ? [4, .. BitConverter.GetBytes((int)v)] : [0]);
                else
                {
                    var text = row[i] is DBNull ? null : Encoding.Unicode.GetBytes(Convert.ToString(row[i], CultureInfo.InvariantCulture));
                    reply.Write(BitConverter.GetBytes((ushort)(text?.Length ?? 0xFFFF)));
                    reply.Write(text ?? []);
                }
        }
        Done(0x11, 0xC1, rows.Count);
    }

    // ERROR (number, state, class 16, message, no server or procedure name, line 1), then DONE with the error bit
    void Error(Exception e)
    {
        var text = Encoding.Unicode.GetBytes(e.Message);
        reply.WriteByte(0xAA);
        reply.Write(BitConverter.GetBytes((ushort)(14 + text.Length)));
        // Every SQLite constraint failure is reported as 547, while SQL Server uses 547 only for
        // foreign key and check conflicts, 2627 or 2601 for duplicate keys and 515 for NULL in a
        // NOT NULL column.
        reply.Write(BitConverter.GetBytes(e is SqliteException { SqliteErrorCode: 19 } ? 547 : 50000)); // 547: constraint conflict
        reply.Write([1, 16]);
        reply.Write(BitConverter.GetBytes((ushort)(text.Length / 2)));
        reply.Write(text);
        reply.Write([0, 0, 1, 0, 0, 0]);
        Done(0x02, 0, 0);
    }

    void Done(ushort status, ushort command, long count)
    {
        reply.WriteByte(0xFD);
        reply.Write(BitConverter.GetBytes(status));
        reply.Write(BitConverter.GetBytes(command));
        reply.Write(BitConverter.GetBytes(count));
    }

    // One message: packets of 8-byte headers until the one whose status has bit 0x01
    int ReadMessage()
    {
        var body = new MemoryStream();
        var header = new byte[8];
        do
        {
            net.ReadExactly(header);
            var data = new byte[(header[2] << 8 | header[3]) - 8];
            net.ReadExactly(data);
            body.Write(data);
        } while ((header[1] & 0x01) == 0);
        msg = body.ToArray();
        return header[0];
    }

    // Replies are type 0x04, split at 4096 bytes
    void Send()
    {
        var data = reply.ToArray();
        reply.SetLength(0);
        for (int at = 0, id = 1; at < data.Length; at += 4088, id++)
        {
            int length = Math.Min(4088, data.Length - at);
            net.Write([0x04, (byte)(at + length == data.Length ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, (byte)id, 0]);
            net.Write(data, at, length);
        }
    }
}
