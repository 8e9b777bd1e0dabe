/*
 * These tests drive the wrapper through IDatabase against real files. Each test gets its own
 * temporary folder, and the constructor creates and opens a database there; Dispose closes it if
 * it is still open and deletes the folder. The helpers build a five-column table and stage records
 * in a record set. Nothing reaches the file until Commit, so each test commits and then reads back
 * through ReadTable, GetTable or SQL commands to check what was written.
 */
using System;
using System.Globalization;
using System.IO;
using RAMDatabase;
using Xunit;

namespace Tests.Database
{
  /// <summary>
  /// The wrapper as a host drives it through IDatabase, on .sdf files in a temporary folder (SQL Server Compact
  /// stand-in over SQLite, registered in the test assembly's config).
  /// </summary>
  public class DatabaseTests : IDisposable
  {
    /// <summary>
    /// The Guid makes the folder unique. xUnit builds a new instance for each test, so no two tests
    /// share a database file.
    /// </summary>
    private readonly string m_folder = Path.Combine(Path.GetTempPath(), "ramdb-" + Guid.NewGuid().ToString("N"));
    private readonly IDatabase m_db = new RAMDatabase.Database();

    public DatabaseTests()
    {
      // The culture is fixed, so the doubles and DateTimes compared below come out the same on any
      // machine's regional settings.
      CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
      Directory.CreateDirectory(m_folder);
      m_db.CreateDatabase(File("model.sdf"));
      m_db.OpenDatabase(File("model.sdf"));
    }

    public void Dispose()
    {
      // A test may close the database itself, as CreatedDatabaseOpensEmptyAndCloses does, so the
      // close is guarded.
      if (m_db.IsOpen())
        m_db.CloseDatabase();
      // The recursive delete also removes the second .sdf that some tests create in the folder.
      Directory.Delete(m_folder, true);
    }

    private string File(string name)
    {
      return Path.Combine(m_folder, name);
    }

    private static TableColumn Column(string name, EFieldTypes type)
    {
      // Every column allows null, so a record given only Name and Length commits with the other
      // fields left empty.
      return new TableColumn { name = name, type = type, allowNull = true };
    }

    /// <summary>
    /// Column 0, "Id", becomes the key (FieldTypesAndKeyComeFromTheTable checks this). With
    /// identity true, keys are generated on commit; with false, the caller sets Id. The defaults
    /// array is created but its entries are left unset.
    /// </summary>
    private void CreateMembers(IDatabase db, bool identity, string table = "Members")
    {
      TableColumn[] columns = db.CreateColumnArray(5);
      columns[0] = Column("Id", EFieldTypes.Integer);
      columns[1] = Column("Name", EFieldTypes.String);
      columns[2] = Column("Length", EFieldTypes.Double);
      columns[3] = Column("Steel", EFieldTypes.Bool);
      columns[4] = Column("Made", EFieldTypes.DateTime);
      db.CreateTable(table, columns, db.CreateDefaultsArray(5), identity);
    }

    private IRecord Insert(IRecordSet set, string name, double length)
    {
      // The record is only staged in the set; it is written when the caller commits the set.
      IRecord record = set.CreateRecord();
      record["Name"] = name;
      record["Length"] = length;
      return record;
    }

    [Fact]
    public void CreatedDatabaseOpensEmptyAndCloses()
    {
      Assert.True(m_db.IsOpen());
      Assert.Empty(m_db.GetTableNames(false));
      m_db.CloseDatabase();
      Assert.False(m_db.IsOpen());
    }

    [Fact]
    public void TablesAreCreatedAlteredCopiedClearedAndDropped()
    {
      CreateMembers(m_db, true);
      IRecordSet set = m_db.ReadTable("Members", "");
      Insert(set, "W310x97", 6.5);
      set.Commit();

      ITable table = m_db.GetTable("Members");
      // The default fills the new column in rows that already exist, which is why the committed
      // row reads back "350W".
      table.AddColumn(Column("Grade", EFieldTypes.String), "350W");
      Assert.Equal("350W", m_db.ReadTable("Members", "")[0]["Grade"]);
      table.AddIndex("Grade", true, false);
      table.RemoveIndex("Grade");
      table.RemoveColumn("Grade");
      Assert.Equal(new[] { "Id", "Name", "Length", "Steel", "Made" }, m_db.GetTable("Members").GetFieldNames());

      // The last argument is false here. With true (see KeysSurviveACopy...), the copy is made as
      // an identity table that keeps the copied keys.
      m_db.CopyTable("Members", "Copy", m_db, false);
      Assert.Equal("W310x97", m_db.ReadTable("Copy", "")[0]["Name"]);
      m_db.ClearTable("Copy");
      Assert.Equal(0, m_db.ReadTable("Copy", "").count);
      m_db.DropTable("Copy");
      Assert.Equal(new[] { "Members" }, m_db.GetTableNames(false));
    }

    [Fact]
    public void RecordSetInsertsUpdatesAndDeletesWithNewKeys()
    {
      CreateMembers(m_db, true);
      IRecordSet set = m_db.ReadTable("Members", "");
      IRecord first = Insert(set, "O'Neil", 6.5);
      first["Steel"] = true;
      first["Made"] = new DateTime(2026, 12, 13, 13, 5, 0);
      IRecord second = Insert(set, "C200", 3.0);
      set.Commit();
      // Generated keys follow the insert order from 1 and can be read from the records once Commit
      // returns.
      Assert.Equal(new object[] { 1, 2 }, new[] { first.pkValue, second.pkValue });

      first["Length"] = 7.75;
      set.DeleteRecord(second);
      set.Commit();

      IRecordSet read = m_db.ReadTable("Members", "");
      Assert.Equal(1, read.count);
      IRecord back = read.GetWithPkValue(1);
      Assert.Equal("O'Neil", back["Name"]);
      Assert.Equal(7.75, back["Length"]);
      Assert.Equal(true, back["Steel"]);
      Assert.Equal(new DateTime(2026, 12, 13, 13, 5, 0), back["Made"]);
      IRecord next = Insert(read, "next", 1.0);
      read.Commit();
      // Key 2 was deleted, yet the next insert gets 3, so keys are not reused.
      Assert.Equal(3, next.pkValue);
    }

    [Fact]
    public void CommandRunsSql()
    {
      CreateMembers(m_db, true);
      IRecordSet set = m_db.ReadTable("Members", "");
      Insert(set, "a", 1.0);
      Insert(set, "b", 8.0);
      set.Commit();

      ICommand command = m_db.CreateCommand();
      command.commandText = "SELECT Name FROM Members WHERE Length > 5";
      IResultSet rs = command.Execute();
      Assert.Equal(new[] { "Name" }, rs.GetColumnNames());
      Assert.True(rs.Read());
      Assert.Equal("b", rs.GetValue(0));
      Assert.False(rs.Read());
      rs.Close();
      command.commandText = "SELECT COUNT(*) FROM Members";
      // Assert.Equal with an int and an object compares by Equals. The scalar must therefore come
      // back as a boxed Int32, not a long.
      Assert.Equal(2, command.ExecuteScalar());
    }

    [Fact]
    public void ReadOnlyRefusesTableChangesAndDropsPendingInserts()
    {
      CreateMembers(m_db, true);
      // In read-only mode the commit, the drop and the create are all ignored without an error.
      // The set loses its pending insert, which is why Members is still the only table and is
      // empty afterwards.
      m_db.SetReadOnly(true);
      IRecordSet set = m_db.ReadTable("Members", "");
      Insert(set, "a", 1.0);
      set.Commit();
      m_db.DropTable("Members");
      CreateMembers(m_db, false, "Other");
      m_db.SetReadOnly(false);
      Assert.Equal(new[] { "Members" }, m_db.GetTableNames(false));
      Assert.Equal(0, m_db.ReadTable("Members", "").count);
    }

    [Fact]
    public void FieldTypesAndKeyComeFromTheTable()
    {
      CreateMembers(m_db, false);
      ITable table = m_db.GetTable("Members");
      Assert.Equal(new[] { EFieldTypes.Integer, EFieldTypes.String, EFieldTypes.Double, EFieldTypes.Bool, EFieldTypes.DateTime },
        table.GetFieldTypes());
      Assert.Equal("Id", m_db.GetPkName("Members"));
      Assert.Equal(0, table.pkIndex);
    }

    [Fact]
    public void KeysSurviveACopyIntoAnIdentityTableAndDeleteAllEmptiesIt()
    {
      CreateMembers(m_db, false);
      IRecordSet set = m_db.ReadTable("Members", "");
      foreach (int key in new[] { 5, 9 })
        Insert(set, "m" + key, key)["Id"] = key;
      set.Commit();

      IDatabase other = new RAMDatabase.Database();
      other.CreateDatabase(File("other.sdf"));
      other.OpenDatabase(File("other.sdf"));
      m_db.CopyTable("Members", "Copy", other, true);
      IRecordSet copy = other.ReadTable("Copy", "");
      Assert.Equal("m9", copy.GetWithPkValue(9)["Name"]);
      IRecord added = Insert(copy, "new", 1.0);
      copy.Commit();
      // After the copy, the next generated key is one above the largest copied key: 9 + 1 = 10.
      Assert.Equal(10, added.pkValue);

      copy.DeleteAllRecords();
      copy.Commit();
      // GetRecordCount exists only on the concrete class. It returns -1 for a missing table
      // (checked below).
      Assert.Equal(0, ((RAMDatabase.Database)other).GetRecordCount("Copy"));
      other.CloseDatabase();
    }

    [Fact]
    public void ASecondOpenIsRefusedAndKeepsTheOpenDatabase()
    {
      CreateMembers(m_db, false);
      m_db.CreateDatabase(File("other.sdf"));
      Assert.Equal("Database Connection already open.", Assert.ThrowsAny<Exception>(() => m_db.OpenDatabase(File("other.sdf"))).Message);
      Assert.True(m_db.IsOpen());
      Assert.Equal(new[] { "Members" }, m_db.GetTableNames(false));
    }

    [Fact]
    public void ARecordDeletedBeforeItsInsertIsNotWritten()
    {
      CreateMembers(m_db, false);
      IRecordSet set = m_db.ReadTable("Members", "");
      IRecord record = Insert(set, "m5", 5.0);
      record["Id"] = 5;
      // Deleting a record that was never committed discards it, so Commit writes nothing.
      set.DeleteRecord(record);
      set.Commit();
      Assert.Equal(0, m_db.ReadTable("Members", "").count);
    }

    [Fact]
    public void ErrorsTheWrapperReports()
    {
      // Only the .sdf extension is accepted.
      Assert.Equal("Unsupported DB type.", Assert.ThrowsAny<Exception>(() => m_db.CreateDatabase(File("model.txt"))).Message);
      // Creating over the existing model.sdf throws.
      Assert.ThrowsAny<Exception>(() => m_db.CreateDatabase(File("model.sdf")));
      Assert.Null(m_db.GetTable("Missing"));
      Assert.Equal(-1, ((RAMDatabase.Database)m_db).GetRecordCount("Missing"));
      Assert.ThrowsAny<Exception>(() => m_db.ReadTable("Missing", ""));

      IDatabase other = new RAMDatabase.Database();
      // A failed open leaves the instance closed.
      Assert.ThrowsAny<Exception>(() => other.OpenDatabase(File("missing.sdf")));
      Assert.False(other.IsOpen());
    }
  }
}
