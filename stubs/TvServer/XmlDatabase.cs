// Stand-in for the MediaPortal TV Server's database (TvDatabase over Gentle.NET), written from the calls EPG Cleaner
// makes; not a copy of the real product. The whole database is held in memory, a table a type, and kept in one XML file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Gentle.Framework;

namespace TvDatabase
{
    /// <summary>
    /// The in-memory database. The file's root element holds one element a row, named after its table
    /// (Channel, TuningDetail, Program, Schedule, CanceledSchedule, Recording, Setting); each column is an attribute
    /// named after the property with a lower-case first letter. Times are "yyyy-MM-dd HH:mm:ss", or "hour+MINUTES" /
    /// "hour-MINUTES": minutes from the start of the current hour (taken once a run), so a sample stays current.
    /// </summary>
    public static class XmlDatabase
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
        private static readonly Type[] TableTypes = { typeof(Channel), typeof(TuningDetail), typeof(Program), typeof(Schedule),
                                                      typeof(CanceledSchedule), typeof(Recording), typeof(Setting) };
        private static readonly object _lock = new object();
        private static readonly DateTime _currentHour = new DateTime(DateTime.Now.Ticks / TimeSpan.TicksPerHour * TimeSpan.TicksPerHour);
        private static Dictionary<Type, List<Persistent>> _tables = NewTables();

        /// <summary>The XML file the database was loaded from and is saved to.</summary>
        public static string FilePath { get; private set; }

        /// <summary>Loads the database from an XML file (a missing file gives an empty database).</summary>
        public static void Load(string xmlPath)
        {
            lock (_lock)
            {
                Dictionary<Type, List<Persistent>> tables = NewTables();
                if (File.Exists(xmlPath))
                {
                    foreach (XElement element in XDocument.Load(xmlPath).Root.Elements())
                    {
                        Type type = TableTypes.FirstOrDefault(t => t.Name == element.Name.LocalName);
                        if (type == null)
                        {
                            throw new InvalidDataException(string.Format("{0}: unknown table '{1}'", xmlPath, element.Name.LocalName));
                        }
                        Persistent row = (Persistent)FormatterServices.GetUninitializedObject(type);
                        foreach (PropertyInfo column in Columns(type))
                        {
                            XAttribute attribute = element.Attribute(ColumnName(column));
                            column.SetValue(row, ParseValue(column.PropertyType, attribute == null ? null : attribute.Value));
                        }
                        tables[type].Add(row);
                    }
                }
                _tables = tables;
                FilePath = Path.GetFullPath(xmlPath);
            }
        }

        /// <summary>Writes the database back to the file it was loaded from.</summary>
        public static void Save()
        {
            lock (_lock)
            {
                XElement root = new XElement("TvDatabase");
                foreach (Type type in TableTypes)
                {
                    foreach (Persistent row in _tables[type])
                    {
                        root.Add(new XElement(type.Name, Columns(type).Select(c => new XAttribute(ColumnName(c), FormatValue(c.GetValue(row, null))))));
                    }
                }
                new XDocument(root).Save(FilePath);
            }
        }

        /// <summary>Reads a time as written in the database or EPG file: "yyyy-MM-dd HH:mm:ss", or "hour+MINUTES"/"hour-MINUTES".</summary>
        public static DateTime ParseTime(string text)
        {
            if (text.StartsWith("hour", StringComparison.OrdinalIgnoreCase))
            {
                return _currentHour.AddMinutes(text.Length == 4 ? 0 : int.Parse(text.Substring(4), CultureInfo.InvariantCulture));
            }
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        #region Rows

        /// <summary>Copies of the rows of table T that match all constraints (column name, value).</summary>
        internal static List<T> Select<T>(params KeyValuePair<string, object>[] constraints) where T : Persistent
        {
            return Select(typeof(T), constraints).Cast<T>().ToList();
        }

        internal static List<Persistent> Select(Type type, IEnumerable<KeyValuePair<string, object>> constraints)
        {
            lock (_lock)
            {
                List<Persistent> rows = _tables[type];
                foreach (KeyValuePair<string, object> constraint in constraints)
                {
                    PropertyInfo column = Columns(type).FirstOrDefault(c => ColumnName(c) == constraint.Key);
                    if (column == null)
                    {
                        throw new ArgumentException(string.Format("Table {0} has no column '{1}'", type.Name, constraint.Key));
                    }
                    object value = Convert.ChangeType(constraint.Value, column.PropertyType, CultureInfo.InvariantCulture);
                    rows = rows.Where(r => Equals(column.GetValue(r, null), value)).ToList();
                }
                return rows.Select(r => r.Copy()).ToList();
            }
        }

        /// <summary>Inserts (giving the next id of the table) or updates a row.</summary>
        internal static void Persist(Persistent row)
        {
            lock (_lock)
            {
                List<Persistent> table = _tables[row.GetType()];
                if (row.Id == 0)
                {
                    row.Id = table.Count == 0 ? 1 : table.Max(r => r.Id) + 1;
                }
                int index = table.FindIndex(r => r.Id == row.Id);
                if (index < 0)
                {
                    table.Add(row.Copy());
                }
                else
                {
                    table[index] = row.Copy();
                }
            }
        }

        internal static void Remove(Persistent row)
        {
            lock (_lock)
            {
                _tables[row.GetType()].RemoveAll(r => r.Id == row.Id);
            }
        }

        #endregion

        #region Columns

        private static Dictionary<Type, List<Persistent>> NewTables()
        {
            return TableTypes.ToDictionary(t => t, t => new List<Persistent>());
        }

        private static IEnumerable<PropertyInfo> Columns(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite);
        }

        private static string ColumnName(PropertyInfo column)
        {
            return char.ToLowerInvariant(column.Name[0]) + column.Name.Substring(1);
        }

        private static object ParseValue(Type type, string text)
        {
            if (type == typeof(string)) return text ?? "";
            if (type == typeof(int)) return text == null ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(bool)) return text != null && bool.Parse(text);
            return text == null ? DateTime.MinValue : ParseTime(text);
        }

        private static string FormatValue(object value)
        {
            if (value is DateTime) return ((DateTime)value).ToString(TimeFormat, CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? "true" : "false";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
