/*
 * Integration tests for importing Things from a live PostgreSQL database. The constructor creates
 * a fresh database through the postgres database and loads Schema into it, and Dispose clears
 * connection pools and force-drops it, so each test starts from the same tables. The UI tests run
 * inside OnUiThread and drive forms by reading their private fields through reflection. Private
 * calls private static DataInterrogator methods the same way. The xUnit collection keeps these
 * tests from running in parallel with other tests in that collection.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Npgsql;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Solvovo.Foundations.DataInterrogator;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.Infrastructure.Interface.Constants;
using Solvovo.Foundations.Infrastructure.Interface.Workspaces;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.DocumentModule;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.UI.Forms;
using Xunit;
using CommandNames = Solvovo.Foundations.Modules.DocumentModule.Constants.CommandNames;
using Interrogator = Solvovo.Foundations.DataInterrogator.DataInterrogator;

using static Solvovo.Foundations.Tests.Ui;

namespace Solvovo.Foundations.Tests
{
    /// <summary>
    /// Import of Things from a database, against a PostgreSQL database made for each test and found
    /// through the settings the program uses (MYMETA_POSTGRES* environment variables).
    /// </summary>
    [Collection("DefaultSettingsFile")]
    public class ImportTests : IDisposable
    {
        /// <summary>
        /// The tables cover the import cases: tblCustomer has a prefix to strip and a nullable
        /// self-reference ReferredBy. Purchase has a NOT NULL foreign key to the customer.
        /// PurchaseProduct is a join table whose composite key consists only of foreign keys.
        /// </summary>
        private const string Schema =
            "CREATE TABLE \"tblCustomer\" (\"Id\" integer PRIMARY KEY, \"Name\" varchar(50) NOT NULL, \"Email\" varchar(100), " +
            "\"Balance\" numeric(10,2) NOT NULL, \"ReferredBy\" integer REFERENCES \"tblCustomer\"(\"Id\"));" +
            "CREATE TABLE \"Product\" (\"ProductId\" integer PRIMARY KEY, \"Title\" varchar(80) NOT NULL);" +
            "CREATE TABLE \"Purchase\" (\"Id\" integer PRIMARY KEY, \"CustomerId\" integer NOT NULL REFERENCES \"tblCustomer\"(\"Id\"), \"Placed\" timestamp);" +
            "CREATE TABLE \"PurchaseProduct\" (\"PurchaseId\" integer REFERENCES \"Purchase\"(\"Id\"), \"ProductId\" integer REFERENCES \"Product\"(\"ProductId\"), " +
            "PRIMARY KEY (\"PurchaseId\", \"ProductId\"));";

        /// <summary>
        /// Guid "N" format gives lowercase hex digits. The database name stays unquoted in SQL,
        /// which PostgreSQL folds to lower case, so this string still equals the real name.
        /// </summary>
        private readonly string _database = "import_" + Guid.NewGuid().ToString("N");

        public ImportTests()
        {
            // The new database does not exist yet, so it is created over a connection to the
            // postgres database.
            Execute("postgres", "CREATE DATABASE " + _database);
            Execute(_database, Schema);
        }

        public void Dispose()
        {
            // Pooled connections opened by the code under test are released first. WITH (FORCE)
            // then ends any session still connected so the drop can go ahead.
            NpgsqlConnection.ClearAllPools();
            Execute("postgres", "DROP DATABASE IF EXISTS " + _database + " WITH (FORCE)");
        }

        private static string Setting(string name, string fallback)
        {
            // The fallback applies only when the variable is unset; the password has no fallback
            // and stays null.
            return Environment.GetEnvironmentVariable("MYMETA_POSTGRES" + name) ?? fallback;
        }

        private static void Execute(string database, string sql)
        {
            // Pooling is off so that each connection really closes on dispose and does not keep
            // the test database busy when it is dropped.
            NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder
            {
                Host = Setting("HOST", "localhost"), Port = int.Parse(Setting("PORT", "5432")),
                Username = Setting("USER", "postgres"), Password = Setting("PASSWORD", null), Database = database, Pooling = false
            };
            using (NpgsqlConnection connection = new NpgsqlConnection(builder.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private DataSource Source()
        {
            // Server "localhost" and WindowsAuth true match what the data-source dialog test
            // expects back.
            return new DataSource { Server = "localhost", Database = _database, WindowsAuth = true };
        }

        private static T Field<T>(object owner, string name)
        {
            // GetField returns null for a wrong name, which then fails here with a
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static T Private<T>(string name, params object[] args)
        {
            // Exceptions thrown by the invoked method arrive wrapped in TargetInvocationException.
            return (T)typeof(Interrogator).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
        }

        [Fact]
        public void ImportThingsFromTheMenuMakesThingsWithFieldsRelationsMetadataAndAView()
        {
            OnUiThread(() =>
            {
                Form shell = new Form();
                try
                {
                    WorkItem root = new WorkItem();
                    ContextService context = new ContextService();
                    TabbedMDIWorkspace workspace;
                    // The out workspace is kept so the test can later find the ThingDocument
                    // opened in it.
                    StartDocumentModule(shell, root, context, out workspace);
                    shell.Show();
                    // The data sources are set before the command runs, so the wizard works
                    // against this test's database.
                    context.DataSources = new List<DataSource> { Source() };

                    List<string> tables = null;
                    // The handler must be registered before the command at the end opens the
                    // wizard. Once the form is shown, it moves past the first page, captures the
                    // table list, selects every table, arranges a No answer for the message box,
                    // and finishes.
                    WhenShown<ChooseDatabaseAndTable>(form =>
                    {
                        Field<WizardControl>(form, "wizardControl1").NextButton.PerformClick();
                        tables = Field<CheckedListBox>(form, "tableCheckList").Items.Cast<string>().ToList();
                        Field<Syncfusion.Windows.Forms.ButtonAdv>(form, "selectAllTables").PerformClick();
                        // This is registered before Finish so that the box raised while finishing
                        // receives No.
                        WhenShown<AfMessageBox>(box => box.DialogResult = DialogResult.No);
                        Field<WizardControl>(form, "wizardControl1").FinishButton.PerformClick();
                    });
                    root.Commands[CommandNames.ImportThings].Execute();

                    Assert.Equal(new[] { "Product", "Purchase", "PurchaseProduct", "tblCustomer" }, tables);
                    Assert.True(context.ApplicationExists);
                    // Only three Things are imported: tblCustomer loses its prefix, and
                    // PurchaseProduct, whose key is made only of foreign keys, becomes a relation
                    // instead of a Thing.
                    Assert.Equal(new[] { "Customer", "Product", "Purchase" }, context.ThingList.Select(t => t.Name).OrderBy(n => n));
                    Thing customer = context.ThingList.Single(t => t.Name == "Customer");
                    Thing purchase = context.ThingList.Single(t => t.Name == "Purchase");
                    Thing product = context.ThingList.Single(t => t.Name == "Product");
                    // ReferredBy is not a scalar because it became a relation. Likewise, Purchase
                    // keeps Id and Placed while CustomerId turns into the relation.
                    Assert.Equal(new[] { "Id", "Name", "Email", "Balance" }, customer.ScalarFieldNames);
                    Assert.True(customer.GetScalar("Id").Key && customer.GetScalar("Id").ScalarType == ScalarType.Int32);
                    Scalar name = customer.GetScalar("Name"), email = customer.GetScalar("Email"), balance = customer.GetScalar("Balance");
                    // ScalarSize.X holds the length or precision and Y the scale. varchar(50) NOT
                    // NULL gives AnsiString of size 50 that is not nullable; Email is nullable
                    // with size 100.
                    Assert.Equal(new object[] { ScalarType.AnsiString, 50, false, true, 100 }, new object[] { name.ScalarType, name.ScalarSize.X, name.Nullable, email.Nullable, email.ScalarSize.X });
                    Assert.Equal(new object[] { ScalarType.Decimal, 10, 2 }, new object[] { balance.ScalarType, balance.ScalarSize.X, balance.ScalarSize.Y });
                    Assert.Equal(new[] { "Id", "Placed" }, purchase.ScalarFieldNames);
                    Assert.Equal(ScalarType.DateTime, purchase.GetScalar("Placed").ScalarType);

                    Relation orders = customer.GetAllRelatedThings().Single(r => r.ChildThing == purchase);
                    // The NOT NULL CustomerId column makes the Orders relation non-nullable, while
                    // the nullable ReferredBy column gives a nullable self-relation.
                    Assert.Equal(new object[] { customer, RelationType.OneToMany, false }, new object[] { orders.ParentThing, orders.RelationType, orders.Nullable });
                    Relation referredBy = customer.GetAllRelatedThings().Single(r => r.ChildThing == customer);
                    Assert.Equal(new object[] { "ReferredBy", true }, new object[] { referredBy.Name, referredBy.Nullable });
                    Relation products = purchase.GetAllRelatedThings().Single(r => r.RelationType == RelationType.ManyToMany);
                    Assert.Equal(new[] { "Product", "Purchase" }, new[] { products.ParentThing.Name, products.ChildThing.Name }.OrderBy(n => n));

                    // The metadata row for the table itself, where the name equals the table name,
                    // points back to the Customer Thing.
                    Assert.Same(customer, context.DatabaseMetaData.GetList().Single(m => m.TableName == "tblCustomer" && m.Name == "tblCustomer").BusinessObject);
                    Assert.Equal(_database, context.DataSources.Single().Database);
                    Assert.Contains(workspace.SmartParts.OfType<ThingDocument>(), d => context.ThingViewList.Contains(d.ThingDocumentContainer));
                }
                finally { shell.Dispose(); }
            });
        }

        [Fact]
        public void ReimportUpdatesTheImportedThingAndAJoinTableWithOwnColumnsBecomesAThing()
        {
            MetaDataList metadata = null;
            List<string> tables = Interrogator.ListTables(Source());
            // The metadata is passed by ref. It is filled by the first import and reused by the
            // second, which is how the reimport matches tables to the Things it already made.
            Domain first = Interrogator.MakeDomainFromTables(Interrogator.GetConnectionString(Source()), _database, tables, true, true, ref metadata);
            Thing customer = first.Things.Single(t => t.Name == "Customer");
            int relations = customer.RelatedThings.Count;

            // Phone char(12) should map to a fixed-length ANSI string. Quantity gives the join
            // table a column of its own.
            Execute(_database, "ALTER TABLE \"tblCustomer\" ADD COLUMN \"Phone\" char(12); ALTER TABLE \"PurchaseProduct\" ADD COLUMN \"Quantity\" integer");
            Domain second = Interrogator.MakeDomainFromTables(Interrogator.GetConnectionString(Source()), _database, tables, true, true, ref metadata);

            // The same Customer instance comes back, updated in place rather than replaced.
            Assert.Same(customer, second.Things.Single(t => t.Name == "Customer"));
            Assert.Equal(ScalarType.AnsiStringFixedLength, customer.GetScalar("Phone").ScalarType);
            Assert.Equal(relations, customer.RelatedThings.Count);
            // Exactly one metadata entry maps to the new Phone scalar.
            Assert.Equal(1, metadata.GetList().Count(m => Equals(m.BusinessObject, customer.GetScalar("Phone"))));
            Thing line = second.Things.Single(t => t.Name == "PurchaseProduct");
            Assert.Equal(new[] { "PurchaseId", "ProductId", "Quantity" }, line.ScalarFieldNames);
            // With a column of its own, PurchaseProduct becomes a Thing. It keeps both key columns
            // and is the child of two one-to-many relations, one from Purchase and one from
            // Product.
            Assert.Equal(2, line.GetAllRelatedThings().Count(r => r.RelationType == RelationType.OneToMany && r.ChildThing == line));
        }

        [Fact]
        public void DataSourceDialogListsTheServersDatabasesAndRefusesAnEntryWithoutDatabase()
        {
            OnUiThread(() =>
            {
                using (DataSourceControl form = new DataSourceControl(new List<DataSource>()))
                {
                    form.Show();
                    Field<Syncfusion.Windows.Forms.ButtonAdv>(form, "btnAdd").PerformClick();
                    // With an entry that has no database, OK leaves the dialog open and shows the
                    // message.
                    Field<Syncfusion.Windows.Forms.ButtonAdv>(form, "btnOk").PerformClick();
                    Assert.True(form.Visible);
                    Assert.Equal(Solvovo.Foundations.UI.Constants.Messages.EnterConnectionStringOrChooseDatabase, Field<AutoLabel>(form, "lblMessage").Text);

                    ComboBoxAdv database = Field<ComboBoxAdv>(form, "ddDatabase");
                    database.SelectedIndex = 0;
                    // This waits up to 200 × 50 ms, about 10 seconds, pumping Windows messages so
                    // the database list can fill in until this test's database appears.
                    for (int i = 0; i < 200 && !database.Items.Contains(_database); i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    database.SelectedItem = _database;
                    Field<Syncfusion.Windows.Forms.ButtonAdv>(form, "btnOk").PerformClick();

                    // Once a database is chosen, OK closes the dialog with DialogResult.OK and
                    // yields exactly one data source.
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    DataSource source = form.DataSources.Single();
                    Assert.Equal(new object[] { "localhost", _database, true }, new object[] { source.Server, source.Database, source.WindowsAuth });
                }
            });
        }

        [Fact]
        public void ABadLoginRaisesTheExceptionEvent()
        {
            Exception caught = null;
            // The handler is kept in a variable so the same delegate can be removed from the
            // static event, where it would otherwise outlive the test.
            ExceptionInfoEventHandler handler = ex => caught = ex;
            Interrogator.Exception_Caught_Info += handler;
            try
            {
                // The bad login must not throw out of this call. The failure has to reach the
                // event before the finally removes the handler, or caught stays null.
                Interrogator.ListDatabasesAsync(Interrogator.GetConnectionString(new DataSource { Server = "localhost", UserId = "nobody_" + _database, Password = "wrong" }));
            }
            finally { Interrogator.Exception_Caught_Info -= handler; }
            Assert.IsAssignableFrom<PostgresException>(caught);
        }

        [Theory]
        [InlineData(OleDbType.VarChar, ScalarType.AnsiString)]
        [InlineData(OleDbType.WChar, ScalarType.StringFixedLength)]
        [InlineData(OleDbType.Numeric, ScalarType.Decimal)]
        [InlineData(OleDbType.DBTimeStamp, ScalarType.DateTime)]
        [InlineData(OleDbType.UnsignedTinyInt, ScalarType.Byte)]
        [InlineData(OleDbType.Error, ScalarType.Unknown)]
        public void OledbTypesMapToScalarTypes(OleDbType type, ScalarType expected)
        {
            // OleDbType.Error yields Unknown.
            Assert.Equal(expected, OledbToScalar.Parse(type));
        }

        [Theory]
        [InlineData("tblCustomer", "Customer")]
        [InlineData("TblDBOrder", "Order")]
        [InlineData("tbl_Item", "Item")]
        [InlineData("FkDbCustomerId", "CustomerId")]
        [InlineData("tbl", "tbl")]
        [InlineData("Table", "Table")]
        public void PrefixesAreStrippedFromNames(string name, string expected)
        {
            // Table and key prefixes are stripped in sequence, so "TblDBOrder" loses Tbl and then
            // DB to give "Order". A name that is only a prefix, such as "tbl", stays as it is, and
            // so does "Table".
            Assert.Equal(expected, Private<string>("StripPrefixFromName", name));
        }
    }
}
