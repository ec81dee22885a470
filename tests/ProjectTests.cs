/*
 * Checks the CodeGeneratorPro side. This covers MainForm's initial project in the grid, and the
 * Project file round trip through CreateProjectFile, Save and Load. It also covers the rules of
 * the Tables collection and SerializationHelper's encrypted files. Each test gets its own
 * temporary folder, created by the constructor and deleted with its contents by Dispose. Test
 * parallelization is disabled for the whole assembly.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Windows.Forms;
using CodeGeneratorPro;
using CodeGeneratorPro.CodeComponents;
using CodeGeneratorPro.Components;
using CodeGeneratorPro.Users;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProjectTests : IDisposable
{
    /// <summary>
    /// A Guid in the name keeps each test's folder apart from every other test and run.
    /// </summary>
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "cgp-" + Guid.NewGuid().ToString("N"));

    public ProjectTests()
    {
        Directory.CreateDirectory(_folder);
    }

    public void Dispose()
    {
        Directory.Delete(_folder, true);
    }

    [Fact]
    public void MainFormStartsShowingAProjectInThePropertyGrid()
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            // The menu strip is also a child control, so the grid is picked out by its type.
            PropertyGrid grid = form.Controls.OfType<PropertyGrid>().Single();
            Project project = Assert.IsType<Project>(grid.SelectedObject);
            Assert.Same(form, project.OwnerWindow);

            // The siblings of the selected item are the properties shown. Only these three appear,
            // and only FilePath is read-only.
            GridItem[] items = grid.SelectedGridItem.Parent.GridItems.Cast<GridItem>().ToArray();
            Assert.Equal(new[] { "ConnectionString", "FilePath", "Name" }, items.Select(i => i.Label).OrderBy(l => l));
            Assert.False(items.Single(i => i.Label == "Name").PropertyDescriptor.IsReadOnly);
            Assert.False(items.Single(i => i.Label == "ConnectionString").PropertyDescriptor.IsReadOnly);
            Assert.True(items.Single(i => i.Label == "FilePath").PropertyDescriptor.IsReadOnly);
        }
    }

    [Fact]
    public void CreateProjectFileLeavesAFileThatLoadOpens()
    {
        string path = Path.Combine(_folder, "new.cgp");
        Project created = Project.CreateProjectFile(path);

        Assert.Equal(path, created.FilePath);
        Project opened = Project.Load(path);
        Assert.Equal(path, opened.FilePath);
        // A freshly created file holds an empty project, with no name and no tables.
        Assert.Null(opened.Name);
        Assert.Empty(opened.DBTables);
    }

    [Fact]
    public void SavedProjectOpensWithEveryValueAndItsTables()
    {
        string path = Path.Combine(_folder, "saved.cgp");
        Project project = new Project();
        project.Name = "Shop";
        project.ConnectionString = "Server=db;Database=Shop";
        project.Language = LanguageType.VisualBasic;
        project.DataBaseType = DatabaseType.SQLServer;
        project.ShowComments = true;
        project.ShowSummary = true;
        project.ShowRegions = true;
        project.DBTables.AddRange(new[] { new SQLTable(), new SQLTable() });
        Project.Save(path, ref project);

        Project opened = Project.Load(path);
        Assert.Equal("Shop", opened.Name);
        Assert.Equal("Server=db;Database=Shop", opened.ConnectionString);
        Assert.Equal(LanguageType.VisualBasic, opened.Language);
        Assert.Equal(DatabaseType.SQLServer, opened.DataBaseType);
        Assert.True(opened.ShowComments && opened.ShowSummary && opened.ShowRegions);
        Assert.Equal(2, opened.DBTables.Count);
        // The loaded project's FilePath matches the path it was read from.
        Assert.Equal(path, opened.FilePath);
    }

    [Fact]
    public void AFileThatIsNotAProjectIsRefusedAndLeftAsItIs()
    {
        string path = Path.Combine(_folder, "notes.txt");
        File.WriteAllText(path, "not a project");
        Assert.Throws<SerializationException>(() => Project.Load(path));
        // Load must leave a file it refuses unchanged.
        Assert.Equal("not a project", File.ReadAllText(path));

        // data of another kind, written by the same formatter
        string other = Path.Combine(_folder, "other.bin");
        using (FileStream stream = File.Create(other))
            new BinaryFormatter().Serialize(stream, new Version(1, 2));
        // A valid formatter stream of another type must also give SerializationException, not a
        // cast error.
        Assert.Throws<SerializationException>(() => Project.Load(other));
    }

    [Fact]
    public void TablesHoldAndReleaseTables()
    {
        Tables tables = new Project().DBTables;
        SQLTable first = new SQLTable(), second = new SQLTable(), third = new SQLTable();
        Assert.Empty(tables.Cast<SQLTable>());

        tables.Add(first);
        tables.AddRange(new[] { second, third });
        // Order is kept: AddRange appends in array order after the earlier Add.
        Assert.Equal(new[] { first, second, third }, tables.Cast<SQLTable>());
        Assert.Equal(1, tables.IndexOf(second));
        Assert.True(tables.Contains(third));

        SQLTable[] copy = new SQLTable[4];
        tables.CopyTo(copy, 1);
        // CopyTo starts at index 1 of the array, leaving copy[0] null.
        Assert.Equal(new[] { null, first, second, third }, copy);

        tables.Remove(second);
        Assert.False(tables.Contains(second));
        Assert.Equal(-1, tables.IndexOf(second));
        tables.RemoveAt(0);
        // After second is removed, index 0 holds first, so removing it leaves third at the front.
        Assert.Same(third, tables[0]);
        tables.Clear();
        Assert.Empty(tables);
    }

    [Fact]
    public void TablesKeepTheirRules()
    {
        Tables tables = new Project().DBTables;
        SQLTable table = new SQLTable();
        IList list = tables;

        tables.Add(table);
        tables.AddRange(new[] { table });
        Assert.Equal(0, list.Add(table));
        // Adding the same table again through Add, AddRange or IList.Add keeps a single entry, and
        // IList.Add returns its existing index 0.
        Assert.Single(tables);

        // Through IList, a non-table is refused, and neither insertion nor replacement by either
        // indexer is supported.
        Assert.Throws<ArgumentException>(() => list.Add("not a table"));
        Assert.Throws<NotSupportedException>(() => list.Insert(0, new SQLTable()));
        Assert.Throws<NotSupportedException>(() => list[0] = new SQLTable());
        Assert.Throws<NotSupportedException>(() => tables[0] = new SQLTable());
        Assert.Single(tables);
    }

    [Fact]
    public void SerializationHelperGivesTheObjectBackEncrypted()
    {
        string path = Path.Combine(_folder, "user.dat");
        SerializationHelper.Serialize(new[] { "ann", "secret" }, path);

        // the file is protected for the current user
        ProtectedData.Unprotect(Convert.FromBase64String(File.ReadAllText(path)), null, DataProtectionScope.CurrentUser);
        // The Unprotect call above throws unless the file is Base64 of data protected for the
        // current user. Reaching this line therefore proves the file's format.
        Assert.Equal(new[] { "ann", "secret" }, SerializationHelper.Deserialize(path));

        // data that could not be written is not taken for saved
        Assert.Throws<DirectoryNotFoundException>(() => SerializationHelper.Serialize("ann", Path.Combine(_folder, "missing", "user.dat")));
    }

    [Fact]
    public void SerializationHelperGivesNullForAFileItDidNotWrite()
    {
        string path = Path.Combine(_folder, "other.dat");
        // This is valid Base64 whose bytes were never protected, and Deserialize gives null for it
        // rather than throwing.
        File.WriteAllText(path, Convert.ToBase64String(new byte[] { 1, 2, 3 }));

        Assert.Null(SerializationHelper.Deserialize(path));
        // A missing file also gives null.
        Assert.Null(SerializationHelper.Deserialize(Path.Combine(_folder, "missing.dat")));
    }
}
