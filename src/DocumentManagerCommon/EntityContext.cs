/*
 * Maps each row class to a table of the same name and each public property to a column, reading
 * rows by reflection and writing them back with parameterized INSERT and UPDATE statements. Rows
 * reads a table and stores a snapshot of every row's values in loaded, and Add queues new rows in
 * added. SaveChanges inserts the queued rows, then compares every snapshot with the row's current
 * values and updates those that differ. The connection opens in the constructor and stays open
 * until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace DocumentManagerCommon
{
    /// <summary>
    /// Reads rows into objects whose properties are named after the columns, and saves the rows
    /// that were added and the changes made to the rows it handed out.
    /// The connection string and its provider are the App.config entry named after the context.
    /// </summary>
    public abstract class EntityContext : IDisposable
    {
        /// <summary>
        /// Every row class written back through an UPDATE needs a property with this name, because
        /// the WHERE clause matches that value as it was when read.
        /// </summary>
        const string Key = "MachineCode";
        readonly DbConnection connection;
        readonly List<object> added = new List<object>();
        /// <summary>
        /// Keyed by the row object itself, so a row returned by any earlier Rows call stays tracked
        /// until the context is disposed.
        /// </summary>
        readonly Dictionary<object, object[]> loaded = new Dictionary<object, object[]>();

        protected EntityContext()
        {
            // Looks up the entry by the concrete subclass's name, such as
            // DMBaseEntities4SqlServer.
            var setting = ConfigurationManager.ConnectionStrings[GetType().Name];
            connection = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection();
            connection.ConnectionString = setting.ConnectionString;
            connection.Open();
        }

        static PropertyInfo[] Columns(Type type)
        {
            return type.GetProperties();
        }

        static object[] Values(object row)
        {
            return Columns(row.GetType()).Select(p => p.GetValue(row, null)).ToArray();
        }

        protected List<T> Rows<T>() where T : new()
        {
            var rows = new List<T>();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM " + typeof(T).Name;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new T();
                        foreach (var property in Columns(typeof(T)))
                        {
                            var value = reader[property.Name];
                            // Converts the provider's value to the property type, for example a
                            // long into an int property, and turns DBNull into null.
                            property.SetValue(row, value is DBNull ? null : Convert.ChangeType(value, property.PropertyType), null);
                        }
                        loaded[row] = Values(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        protected void Add(object row)
        {
            added.Add(row);
        }

        public int SaveChanges()
        {
            int count = 0;
            foreach (var row in added)
            {
                var names = Columns(row.GetType()).Select(p => p.Name).ToList();
                count += Execute("INSERT INTO " + row.GetType().Name + " (" + string.Join(", ", names) + ") VALUES (@" + string.Join(", @", names) + ")", row, null);
                // Snapshotted after the insert, so the update pass below finds no difference for
                // this row.
                loaded[row] = Values(row);
            }
            added.Clear();
            // ToList copies the pairs first because the loop body replaces snapshots in loaded.
            foreach (var pair in loaded.ToList().Where(p => !p.Value.SequenceEqual(Values(p.Key))))
            {
                // Uses the key from the snapshot, not the current value: a row read with
                // MachineCode old-mac and changed to new-mac is updated WHERE MachineCode =
                // old-mac.
                var key = pair.Value[Array.FindIndex(Columns(pair.Key.GetType()), p => p.Name == Key)];
                var sets = Columns(pair.Key.GetType()).Select(p => p.Name + " = @" + p.Name);
                count += Execute("UPDATE " + pair.Key.GetType().Name + " SET " + string.Join(", ", sets) + " WHERE " + Key + " = @key", pair.Key, key);
                loaded[pair.Key] = Values(pair.Key);
            }
            return count;
        }

        int Execute(string sql, object row, object key)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                foreach (var property in Columns(row.GetType()))
                {
                    AddParameter(command, property.Name, property.GetValue(row, null));
                }
                if (key != null)
                {
                    AddParameter(command, "key", key);
                }
                return command.ExecuteNonQuery();
            }
        }

        static void AddParameter(DbCommand command, string name, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = "@" + name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
