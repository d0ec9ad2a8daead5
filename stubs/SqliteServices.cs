// Stand-in: an Entity Framework 6 provider for Mono.Data.Sqlite. System.Data.SQLite.EF6 writes the SQL;
// Mono's SQLite runs it, since System.Data.SQLite's native part does not ship for arm64.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.SQLite.EF6;
using Mono.Data.Sqlite;

public class SqliteServices : DbProviderServices
{
    public static readonly SqliteServices Instance = new SqliteServices();
    static readonly DbProviderServices Writer = (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));

    static SqliteServices()
    {
        SqliteFunction.RegisterFunction(typeof(CharIndex));
    }

    protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
    {
        DbCommand written = Writer.CreateCommandDefinition(manifest, tree).CreateCommand();
        DbCommand command = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateCommand();
        command.CommandText = written.CommandText.Replace("last_rows_affected()", "changes()");
        foreach (DbParameter p in written.Parameters)
        {
            DbParameter copy = command.CreateParameter();
            copy.ParameterName = p.ParameterName;
            copy.DbType = p.DbType;
            copy.Value = p.Value;
            command.Parameters.Add(copy);
        }
        return CreateCommandDefinition(command);
    }

    protected override string GetDbProviderManifestToken(DbConnection connection)
    {
        return "ISO8601";
    }

    protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
    {
        return Writer.GetProviderManifest(manifestToken);
    }

    [SqliteFunction(Name = "CHARINDEX")]
    class CharIndex : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            string needle = args[0] as string, haystack = args[1] as string;
            return needle == null || haystack == null ? null : (object)(haystack.IndexOf(needle, StringComparison.Ordinal) + 1);
        }
    }
}
