// Stand-in for the PersistenceLayer ORM and its SQL Server database: the members that the
// site calls, running on SQLite through Mono.Data.Sqlite. Class XEntity maps to table X,
// its public properties to columns, with the key "id".
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace PersistenceLayer
{
    public static class Query
    {
        private static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);

        internal static SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection(ConfigurationManager.ConnectionStrings["PersistenceLayer"].ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>Runs the SQL as written; T-SQL's leading "select top N" becomes "LIMIT N".</summary>
        public static DataTable ProcessSql(string sql, string tableName)
        {
            Match top = Top.Match(sql);
            if (top.Success)
            {
                // Only a leading "select top N" is rewritten, since SQLite has no TOP: "select top
                // 5 * from news" drops the first match, "select top 5 ", and becomes "select *
                // from news LIMIT 5"; any other T-SQL-only syntax goes to SQLite as written.
                sql = "select " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            }
            return Fill(sql, tableName, new Dictionary<string, object>());
        }

        internal static DataTable Fill(string sql, string tableName, Dictionary<string, object> parameters)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, parameters))
            {
                DataTable table = new DataTable(tableName);
                new SqliteDataAdapter(command).Fill(table);
                return table;
            }
        }

        internal static SqliteCommand Command(SqliteConnection connection, string sql, Dictionary<string, object> parameters)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                command.Parameters.AddWithValue(parameter.Key, parameter.Value);
            }
            return command;
        }
    }

    /// <summary>The base of the entities: insert, update and delete by "id".</summary>
    public abstract class EntityObject
    {
        public bool IsPersistent { get; private set; }

        internal static string TableOf(Type type)
        {
            return Regex.Replace(type.Name, "Entity$", "");
        }

        internal void Load(DataRow row)
        {
            foreach (System.Reflection.PropertyInfo property in GetType().GetProperties())
            {
                if (property.CanWrite && row.Table.Columns.Contains(property.Name) && row[property.Name] != DBNull.Value)
                {
                    property.SetValue(this, Convert.ChangeType(row[property.Name], property.PropertyType), null);
                }
            }
            IsPersistent = true;
        }

        public void Save()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            List<string> columns = new List<string>();
            foreach (System.Reflection.PropertyInfo property in GetType().GetProperties())
            {
                if (property.CanWrite && property.Name != "id")
                {
                    columns.Add(property.Name);
                    values["@" + property.Name] = property.GetValue(this, null);
                }
            }
            string table = "[" + TableOf(GetType()) + "]";
            string sql = IsPersistent
                ? "update " + table + " set " + string.Join(", ", columns.ConvertAll(c => "[" + c + "] = @" + c)) + " where id = @id"
                : "insert into " + table + " ([" + string.Join("], [", columns) + "]) values (@" + string.Join(", @", columns) + "); select last_insert_rowid();";
            values["@id"] = GetType().GetProperty("id").GetValue(this, null);
            using (SqliteConnection connection = Query.Open())
            using (SqliteCommand command = Query.Command(connection, sql, values))
            {
                object id = command.ExecuteScalar();
                if (!IsPersistent)
                {
                    GetType().GetProperty("id").SetValue(this, Convert.ToInt32(id), null);
                    IsPersistent = true;
                }
            }
        }

        public void Delete()
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values["@id"] = GetType().GetProperty("id").GetValue(this, null);
            using (SqliteConnection connection = Query.Open())
            using (SqliteCommand command = Query.Command(connection, "delete from [" + TableOf(GetType()) + "] where id = @id", values))
            {
                command.ExecuteNonQuery();
            }
            IsPersistent = false;
        }
    }

    /// <summary>Finds the entities of a type whose columns equal the given values.</summary>
    public class RetrieveCriteria
    {
        private readonly Type _type;
        private readonly Condition _condition = new Condition();

        public RetrieveCriteria(Type type)
        {
            _type = type;
        }

        public Condition GetNewCondition()
        {
            return _condition;
        }

        /// <summary>The first match, or null.</summary>
        public EntityObject AsEntity()
        {
            string sql = "select * from [" + EntityObject.TableOf(_type) + "]";
            if (_condition.Clauses.Count > 0)
            {
                sql += " where " + string.Join(" and ", _condition.Clauses);
            }
            DataTable table = Query.Fill(sql + " LIMIT 1", "data", _condition.Values);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            EntityObject entity = (EntityObject)Activator.CreateInstance(_type);
            entity.Load(table.Rows[0]);
            return entity;
        }
    }

    public class Condition
    {
        internal readonly List<string> Clauses = new List<string>();
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public void AddEqualTo(string name, object value)
        {
            string parameter = "@p" + Values.Count;
            Clauses.Add("[" + name + "] = " + parameter);
            Values[parameter] = value;
        }
    }
}
