/*
 * Runs one command of a small command-line editor against a database file through the IDatabase
 * interface. Run checks the arguments, switches to the invariant culture, opens the file (creating
 * it when absent), strips an optional read-only prefix and hands the verb to Command. The database
 * is closed in a finally block whatever the command does. Command dispatches on the verb to table,
 * column, index, record, copy, clear, drop or raw SQL operations on the same db object. Column
 * specs, name=value pairs and printed cells go through Column, Assign, Parse and Text, so typed
 * values follow each column's field type.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using RAMDatabase;

namespace Examples
{
  /// <summary>
  /// The host of the COM database wrapper: `database <file.sdf> <command> <args>`. Creates the file when it is
  /// missing, opens it through IDatabase, runs one command and prints what comes back.
  /// </summary>
  internal static class Database
  {
    /// <summary>
    /// Printed both when too few arguments are given and when Command meets an unknown verb.
    /// </summary>
    private const string Usage =
      "usage: Examples database <file.sdf> <command> <args>\n" +
      "  tables                                      list the tables\n" +
      "  create-table <table> <key> <name:type>... [identity]  (type: int, double, string, bool, datetime)\n" +
      "  add-column <table> <name:type> [default]    remove-column <table> <name>\n" +
      "  add-index <table> <column> [unique]         remove-index <table> <column>\n" +
      "  insert <table> <name=value>...              update <table> <key> <name=value>...\n" +
      "  delete <table> <key>                        read <table> [where]\n" +
      "  copy-table <table> <to table> [<to file.sdf>] [identity]\n" +
      "  clear-table <table>     drop-table <table>  sql <statement>\n" +
      "  read-only <command> <args>                  run the command with the database set read-only";

    public static int Run(string[] args)
    {
      // At least a file name and a command word are needed.
      if (args.Length < 2)
      {
        Console.Error.WriteLine(Usage);
        return 2;
      }
      // Makes int, double and DateTime parsing in Parse, and the ToString of numbers in Text,
      // independent of the machine's regional settings, so "2.5" always means two and a half.
      CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
      // Open may create the file first, so a missing file is not an error here.
      IDatabase db = Open(args[0]);
      try
      {
        string[] rest = args.Skip(1).ToArray();
        // "read-only" is a prefix to another command: `db.sdf read-only read T` sets read-only,
        // then runs "read" with the arguments ["T"].
        if (rest[0] == "read-only")
        {
          db.SetReadOnly(true);
          rest = rest.Skip(1).ToArray();
        }
        return Command(db, rest[0], rest.Skip(1).ToArray());
      }
      finally
      {
        // Runs even when Command returns early or throws.
        db.CloseDatabase();
      }
    }

    private static IDatabase Open(string file)
    {
      // CreateDatabase is called only for a missing file, and OpenDatabase is called in both
      // cases, so the returned object is always open.
      IDatabase db = new RAMDatabase.Database();
      if (!File.Exists(file))
      {
        db.CreateDatabase(file);
        Console.WriteLine("created " + file);
      }
      db.OpenDatabase(file);
      return db;
    }

    private static int Command(IDatabase db, string command, string[] a)
    {
      // The column and index commands go through the table, which 015 gives as null when it does not exist.
      bool onTable = command.EndsWith("-column") || command.EndsWith("-index");
      // For column and index verbs a[0] is the table name; every other verb leaves table null and
      // does not use it.
      ITable table = onTable ? db.GetTable(a[0]) : null;
      if (onTable && table == null)
      {
        Console.Error.WriteLine("no table " + a[0]);
        return 1;
      }
      switch (command)
      {
        case "tables":
          foreach (string name in db.GetTableNames(false))
            Console.WriteLine(name);
          return 0;
        case "create-table":
          // A trailing word "identity" is a flag, not a column. With `create-table T id
          // name:string identity`, a is [T, id, name:string, identity], identity is true and specs
          // is a.Skip(1).Take(4 - 2), giving [id, name:string].
          bool identity = a.Last() == "identity";
          string[] specs = a.Skip(1).Take(a.Length - (identity ? 2 : 1)).ToArray();
          TableColumn[] columns = db.CreateColumnArray(specs.Length);
          for (int i = 0; i < specs.Length; i++)
            columns[i] = Column(i == 0 ? specs[i] + ":int" : specs[i]);
          // The defaults array has one slot per column, matching the column array.
          db.CreateTable(a[0], columns, db.CreateDefaultsArray(specs.Length), identity);
          break;
        case "add-column":
          TableColumn column = Column(a[1]);
          // An optional default is parsed with the new column's type; without one, null is passed.
          table.AddColumn(column, a.Length > 2 ? Parse(a[2], column.type) : null);
          break;
        case "remove-column": table.RemoveColumn(a[1]); break;
        case "add-index": table.AddIndex(a[1], a.Length > 2 && a[2] == "unique", false); break;
        case "remove-index": table.RemoveIndex(a[1]); break;
        case "insert":
          // The record is created in a record set read with an empty filter, and its key is
          // printed only after Commit has written it.
          IRecordSet added = db.ReadTable(a[0], "");
          IRecord record = added.CreateRecord();
          Assign(added.table, record, a.Skip(1));
          added.Commit();
          Console.WriteLine("inserted " + record.pkName + " = " + record.pkValue);
          return 0;
        case "update":
          IRecordSet edited = db.ReadTable(a[0], "");
          // The key argument is parsed as an int and the record is found by its primary-key value.
          Assign(edited.table, edited.GetWithPkValue(int.Parse(a[1])), a.Skip(2));
          edited.Commit();
          break;
        case "delete":
          IRecordSet deleted = db.ReadTable(a[0], "");
          deleted.DeleteRecord(deleted.GetWithPkValue(int.Parse(a[1])));
          deleted.Commit();
          break;
        case "read":
          // An optional where text is passed through as the filter; without one, the empty string
          // used by insert, update and delete is passed.
          IRecordSet set = db.ReadTable(a[0], a.Length > 1 ? a[1] : "");
          string[] names = set.table.GetFieldNames();
          Console.WriteLine(string.Join("\t", names));
          // Cells are looked up by field name in header order, so each row lines up under the
          // printed header.
          for (int i = 0; i < set.count; i++)
            Console.WriteLine(string.Join("\t", names.Select(n => Text(set[i][n]))));
          return 0;
        case "copy-table":
          // The third word is either a target file or the "identity" flag: `copy-table A B
          // other.sdf identity` copies into other.sdf with seed true, while `copy-table A B
          // identity` copies within db.
          bool seed = a.Last() == "identity";
          IDatabase dst = db;
          if (a.Length > 2 && a[2] != "identity")
            dst = Open(a[2]);
          db.CopyTable(a[0], a[1], dst, seed);
          // Only a database opened here is closed here; db itself is closed by Run.
          if (dst != db)
            dst.CloseDatabase();
          break;
        case "clear-table": db.ClearTable(a[0]); break;
        case "drop-table": db.DropTable(a[0]); break;
        case "sql":
          ICommand sql = db.CreateCommand();
          // All remaining words are joined with spaces, so the statement may be given unquoted.
          sql.commandText = string.Join(" ", a);
          IResultSet rs = sql.Execute();
          // The header is printed only when the result has columns.
          if (rs.fieldCount > 0)
            Console.WriteLine(string.Join("\t", rs.GetColumnNames()));
          while (rs.Read())
            Console.WriteLine(string.Join("\t", Enumerable.Range(0, rs.fieldCount).Select(i => Text(rs.GetValue(i)))));
          rs.Close();
          return 0;
        default:
          Console.Error.WriteLine(Usage);
          return 2;
      }
      // Reached only by verbs that break out of the switch; the others print their own output and
      // return.
      Console.WriteLine("done");
      return 0;
    }

    private static TableColumn Column(string spec)
    {
      // The spec has the form "name:type", and a type part is required.
      string[] parts = spec.Split(':');
      TableColumn column = new TableColumn();
      column.name = parts[0];
      column.allowNull = true;
      // "int" maps to the enum name Integer; other names are parsed case-insensitively, so
      // "double" gives Double.
      column.type = (EFieldTypes)Enum.Parse(typeof(EFieldTypes), parts[1] == "int" ? "Integer" : parts[1], true);
      return column;
    }

    private static void Assign(ITable table, IRecord record, System.Collections.Generic.IEnumerable<string> pairs)
    {
      foreach (string pair in pairs)
      {
        // The split is at the first '=', so a value may itself contain '=': "note=a=b" sets note
        // to "a=b".
        string name = pair.Substring(0, pair.IndexOf('='));
        record[name] = Parse(pair.Substring(name.Length + 1), table.GetFieldType(name));
      }
    }

    private static object Parse(string text, EFieldTypes type)
    {
      // String columns and any other type receive the raw text.
      switch (type)
      {
        case EFieldTypes.Integer: return int.Parse(text);
        case EFieldTypes.Double: return double.Parse(text);
        case EFieldTypes.Bool: return bool.Parse(text);
        case EFieldTypes.DateTime: return DateTime.Parse(text);
        default: return text;
      }
    }

    private static string Text(object value)
    {
      // Both null and DBNull print as NULL, and DateTime values use the fixed pattern yyyy-MM-dd
      // HH:mm:ss.
      return value == null || value is DBNull ? "NULL" : value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : value.ToString();
    }
  }
}
