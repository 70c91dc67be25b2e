// Stand-in for LINQ to SQL (System.Data.Linq): each phone database is a JSON file in isostore/ beside the program.
using System.Collections;
using System.Data.Linq.Mapping;
using System.Reflection;
using System.Text.Json;

namespace System.Data.Linq
{
    interface ITable
    {
        void Load(JsonElement saved);
        object Submit();
    }

    public class DataContext : IDisposable
    {
        readonly string path;
        readonly Dictionary<string, ITable> tables = new Dictionary<string, ITable>();

        public DataContext(string fileOrConnection)
        {
            path = Path.Combine(AppContext.BaseDirectory, "isostore", fileOrConnection.Split('/').Last());
            var saved = DatabaseExists() ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) : new Dictionary<string, JsonElement>();
            foreach (var field in GetType().GetFields().Where(f => f.FieldType.IsGenericType))
            {
                var table = (ITable)Activator.CreateInstance(field.FieldType, true);
                table.Load(saved.GetValueOrDefault(field.Name));
                tables[field.Name] = table;
                field.SetValue(this, table);
            }
        }

        public bool DatabaseExists() => File.Exists(path);

        public void CreateDatabase()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            SubmitChanges();
        }

        public void SubmitChanges() => File.WriteAllText(path, JsonSerializer.Serialize(tables.ToDictionary(t => t.Key, t => t.Value.Submit())));

        /// <summary>
        /// Does nothing here, while the LINQ to SQL DataContext disposes its connection.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class Table<TEntity> : IEnumerable<TEntity>, ITable
    {
        List<TEntity> rows;
        readonly List<TEntity> inserted = new List<TEntity>();

        Table() { }

        public void InsertOnSubmit(TEntity entity) => inserted.Add(entity);

        void ITable.Load(JsonElement saved) => rows = saved.ValueKind == JsonValueKind.Array ? saved.Deserialize<List<TEntity>>() : new List<TEntity>();

        object ITable.Submit()
        {
            var key = typeof(TEntity).GetProperties().First(p => p.GetCustomAttribute<ColumnAttribute>()?.IsDbGenerated == true);
            foreach (var entity in inserted)
            {
                key.SetValue(entity, rows.Select(r => (int)key.GetValue(r)).DefaultIfEmpty().Max() + 1);
                rows.Add(entity);
            }
            inserted.Clear();
            return rows;
        }

        /// <summary>
        /// Enumerates the rows read from the file when the context was built plus those submitted
        /// through it, whereas a LINQ to SQL Table queries the database on each enumeration.
        /// </summary>
        public IEnumerator<TEntity> GetEnumerator() => rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace System.Data.Linq.Mapping
{
    public enum AutoSync { OnInsert }
    public class TableAttribute : Attribute { }

    public class ColumnAttribute : Attribute
    {
        public bool IsPrimaryKey { get; set; }
        public bool IsDbGenerated { get; set; }
        public string DbType { get; set; }
        public bool CanBeNull { get; set; }
        public AutoSync AutoSync { get; set; }
    }
}
