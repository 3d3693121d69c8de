// Writes the config tables that ConfigManager reads (Config/Table_ab_sg/<Config>.txt) from their
// readable sources, 002_ILRuntime/Tables/<Config>.tsv, with the project's MMO_MemoryStream:
// each row is a record (int32 length, then tag byte and value for each filled cell). The first
// line names the columns as tag:type:name; types are int, long, short, byte, bool, string and
// int[], long[] (values split by ','), string[] (split by ';', as its strings may hold the '|' that event strings use). Usage: TableWriter SOURCES OUT
using System;
using System.IO;
using System.Linq;
using ExcelTool;

public static class Program
{
    public static int Main(string[] args)
    {
        Directory.CreateDirectory(args[1]);
        foreach (var source in Directory.GetFiles(args[0], "*.tsv"))
        {
            var lines = File.ReadAllLines(source).Where(l => l.Trim().Length > 0).ToArray();
            var columns = lines[0].Split('\t').Select(c => c.Split(':')).ToArray();
            using var table = new MMO_MemoryStream();
            foreach (var row in lines.Skip(1))
            {
                var cells = row.Split('\t');
                using var record = new MMO_MemoryStream();
                for (int i = 0; i < columns.Length && i < cells.Length; i++)
                {
                    if (cells[i].Length == 0) continue;
                    record.WriteByte(byte.Parse(columns[i][0]));
                    Write(record, columns[i][1], cells[i]);
                }
                table.WriteInt((int)record.Length);
                record.WriteTo(table);
            }
            File.WriteAllBytes(Path.Combine(args[1], Path.GetFileNameWithoutExtension(source) + ".txt"), table.ToArray());
        }
        return 0;
    }

    static void Write(MMO_MemoryStream s, string type, string value)
    {
        switch (type)
        {
            case "int": s.WriteInt(int.Parse(value)); break;
            case "long": s.WriteLong(long.Parse(value)); break;
            case "short": s.WriteShort(short.Parse(value)); break;
            case "byte": s.WriteByte(byte.Parse(value)); break;
            case "bool": s.WriteBool(value == "1" || value == "true"); break;
            case "string": s.WriteUTF8String(value); break;
            case "int[]": s.WriteIntArray(value.Split(',').Select(int.Parse).ToList()); break;
            case "long[]": s.WriteLongArray(value.Split(',').Select(long.Parse).ToList()); break;
            case "string[]": s.WriteStringArray(value.Split(';').ToList()); break;
            default: throw new FormatException("unknown column type " + type);
        }
    }
}
