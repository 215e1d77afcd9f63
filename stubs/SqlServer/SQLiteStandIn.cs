// Stands in for SQL Server: runs the EF6 contexts on SQLite files and gives SQLite the T-SQL built-ins and catalog names the code's SQL uses.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace SqlServerStandIn
{
    /// <summary>
    /// Named by App.config (entityFramework codeConfigurationType). Connection strings keep their
    /// SQL Server form: "Data Source" is the SQLite file, other keys are ignored.
    /// </summary>
    public class SQLiteStandInConfiguration : DbConfiguration
    {
        static bool hooked;

        public SQLiteStandInConfiguration()
        {
            if (hooked) return;
            hooked = true;
            SQLiteConnection.Changed += OnConnectionChanged;
            Loaded += (s, e) =>
            {
                e.ReplaceService<IDbProviderFactoryResolver>((inner, key) => new FactoryResolver(inner));
                e.ReplaceService<DbProviderServices>((inner, key) => key as string == "System.Data.SQLite.EF6" ? new StandInServices(inner) : inner);
            };
        }

        static void OnConnectionChanged(object sender, ConnectionEventArgs e)
        {
            SQLiteConnection conn = sender as SQLiteConnection;
            if (conn == null) return;
            if (e.EventType == SQLiteConnectionEventType.Opening)
            {
                // This SQLite build fails on any Password key; GUIDs are kept as text so plain SQL can match them.
                DbConnectionStringBuilder csb = new DbConnectionStringBuilder() { ConnectionString = conn.ConnectionString };
                csb.Remove("Password");
                csb["BinaryGUID"] = "False";
                conn.ConnectionString = csb.ConnectionString;
            }
            else if (e.EventType == SQLiteConnectionEventType.Opened)
            {
                // sys.tables / sys.views as of this open, and OBJECT_ID over the same names.
                Dictionary<string, long> ids = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
                using (SQLiteCommand cmd = conn.CreateCommand())
                {
                    // sys.tables and sys.views here are tables in an attached in-memory database,
                    // filled once at open with only name and object_id. SQL Server's catalog views
                    // are live and have many more columns, so a table created after this open is
                    // missing here.
                    cmd.CommandText = "ATTACH DATABASE ':memory:' AS sys;"
                        + "CREATE TABLE sys.tables(name TEXT COLLATE NOCASE, object_id INTEGER);"
                        + "CREATE TABLE sys.views(name TEXT COLLATE NOCASE, object_id INTEGER);"
                        + "INSERT INTO sys.tables SELECT name, rowid FROM main.sqlite_master WHERE type = 'table';"
                        + "INSERT INTO sys.views SELECT name, rowid FROM main.sqlite_master WHERE type = 'view';"
                        + "SELECT name, object_id FROM sys.tables UNION ALL SELECT name, object_id FROM sys.views;";
                    using (SQLiteDataReader r = cmd.ExecuteReader())
                        while (r.Read()) ids[r.GetString(0)] = r.GetInt64(1);
                }
                // Unlike SQL Server's OBJECT_ID, this one takes one argument and a map made at
                // open. It knows only tables and views of the main file, strips brackets and a
                // dbo. prefix only, and gives NULL for later tables and other objects.
                conn.BindFunction(new SQLiteFunctionAttribute("OBJECT_ID", 1, FunctionType.Scalar), new ObjectId(ids));
            }
        }

        /// <summary>OBJECT_ID(name): the id of a table or view of the main database, else NULL.</summary>
        class ObjectId : SQLiteFunction
        {
            readonly Dictionary<string, long> ids;

            public ObjectId(Dictionary<string, long> ids)
            {
                this.ids = ids;
            }

            public override object Invoke(object[] args)
            {
                string name = Convert.ToString(args[0]).Replace("[", "").Replace("]", "");
                if (name.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) name = name.Substring(4);
                long id;
                return ids.TryGetValue(name, out id) ? (object)id : DBNull.Value;
            }
        }

        /// <summary>The NetStandard SQLiteConnection reports no provider factory; EF needs the EF6 one.</summary>
        class FactoryResolver : IDbProviderFactoryResolver
        {
            readonly IDbProviderFactoryResolver inner;

            public FactoryResolver(IDbProviderFactoryResolver inner)
            {
                this.inner = inner;
            }

            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                if (connection is SQLiteConnection) return DbProviderFactories.GetFactory("System.Data.SQLite.EF6");
                return inner.ResolveProviderFactory(connection);
            }
        }

        /// <summary>
        /// The SQLite EF6 provider as it is, plus DatabaseExists / CreateDatabase (the provider has
        /// neither): the file exists, or it is created with a table for each table set of the model.
        /// </summary>
        class StandInServices : DbProviderServices
        {
            readonly DbProviderServices inner;
            // CreateIfNotExists checks the context's connection but creates through a clone made from
            // App.config's string; the database meant is the one just found missing.
            [ThreadStatic]
            static string missing;

            public StandInServices(DbProviderServices inner)
            {
                this.inner = inner;
            }

            protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
            {
                return inner.CreateCommandDefinition(providerManifest, commandTree);
            }

            protected override string GetDbProviderManifestToken(DbConnection connection)
            {
                return inner.GetProviderManifestToken(connection);
            }

            protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
            {
                return inner.GetProviderManifest(manifestToken);
            }

            public override object GetService(Type type, object key)
            {
                return inner.GetService(type, key);
            }

            public override IEnumerable<object> GetServices(Type type, object key)
            {
                return inner.GetServices(type, key);
            }

            protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
            {
                DbConnectionStringBuilder csb = new DbConnectionStringBuilder() { ConnectionString = connection.ConnectionString };
                object file;
                // Unlike SQL Server, a database counts as existing when the Data Source file is
                // there and non-empty; an empty file is treated as missing.
                bool exists = csb.TryGetValue("Data Source", out file) && File.Exists(file.ToString()) && new FileInfo(file.ToString()).Length > 0;
                missing = exists ? null : connection.ConnectionString;
                return exists;
            }

            protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
            {
                List<string> ddl = new List<string>();
                foreach (EntitySet set in storeItemCollection.GetItems<EntityContainer>().SelectMany(c => c.BaseEntitySets.OfType<EntitySet>()))
                {
                    MetadataProperty storeType = set.MetadataProperties.FirstOrDefault(p => p.Name.EndsWith(":Type"));
                    if (storeType != null && Convert.ToString(storeType.Value) == "Views") continue;
                    List<string> cols = new List<string>();
                    foreach (EdmProperty p in set.ElementType.Properties)
                    {
                        bool identityKey = p.StoreGeneratedPattern == StoreGeneratedPattern.Identity && set.ElementType.KeyMembers.Count == 1;
                        cols.Add("[" + p.Name + "] " + (identityKey ? "integer primary key autoincrement" : p.TypeUsage.EdmType.Name + (p.Nullable ? "" : " not null")));
                    }
                    if (!set.ElementType.KeyProperties.Any(p => p.StoreGeneratedPattern == StoreGeneratedPattern.Identity) || set.ElementType.KeyMembers.Count > 1)
                        cols.Add("primary key (" + string.Join(", ", set.ElementType.KeyMembers.Select(k => "[" + k.Name + "]")) + ")");
                    ddl.Add("create table [" + (set.Table ?? set.Name) + "] (" + string.Join(", ", cols) + ")");
                }
                if (missing != null && connection.State != System.Data.ConnectionState.Open) connection.ConnectionString = missing;
                missing = null;
                bool wasOpen = connection.State == System.Data.ConnectionState.Open;
                if (!wasOpen) connection.Open();
                try
                {
                    foreach (string sql in ddl)
                        using (DbCommand cmd = connection.CreateCommand())
                        {
                            cmd.CommandText = sql;
                            cmd.ExecuteNonQuery();
                        }
                }
                finally
                {
                    if (!wasOpen) connection.Close();
                }
            }
        }
    }
}
