/*
 * Converts between in-memory objects and ADO.NET DataTables using reflection, in both directions.
 * Objects become tables with one column per public property and one row per object. Rows go back
 * into objects by matching column names to property names. Nullable property types are stored as
 * their underlying type, because a DataColumn cannot hold a Nullable<T> type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace BussinessLayer
{
    public static class ObjectToDatable
    {
        /// <summary>
        /// Columns come from the declared type T, not each item's runtime type. The values buffer
        /// is reused for every item, which works because Rows.Add copies the array into a new row.
        /// </summary>
        public static DataTable ListToDataTable<T>(this IList<T> data,string TableName)
        {
            PropertyDescriptorCollection properties =
                TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            table.TableName = TableName;
            for (int i = 0; i < properties.Count; i++)
            {
                PropertyDescriptor prop = properties[i];
                // An int? property becomes an int column; without unwrapping, Columns.Add would
                // throw.
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }
            object[] values = new object[properties.Count];
            foreach (T item in data)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = properties[i].GetValue(item);
                }
                table.Rows.Add(values);
            }
            return table;
        }

        /// <summary>
        /// Reads properties from the runtime type and builds a single-row table. A null argument
        /// returns null instead of an empty table.
        /// </summary>
        public static DataTable GetDataTableFromObjects(Object objects,string TableName)
        {
            if (objects != null)
            {
                Type type = objects.GetType();
                DataTable dataTable = new DataTable(TableName);

                // Get all the properties.
                PropertyInfo[] props = type.GetProperties();

                // Traverse each property.
                foreach (PropertyInfo pi in props)
                {
                    Type colType = Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType;

                    dataTable.Columns.Add(new DataColumn(pi.Name, colType));
                }

                // Insert property values to datatable rows.
                DataRow dr = dataTable.NewRow();

                foreach (DataColumn dc in dataTable.Columns)
                {
                    var val = objects.GetType().GetProperty(dc.ColumnName).GetValue(objects, null);
                    // DataRow cells hold DBNull rather than null, so null property values are
                    // stored as DBNull.Value.
                    dr[dc.ColumnName] = val ?? DBNull.Value;
                }

                // Add the row in datatable.
                dataTable.Rows.Add(dr);

                return dataTable;
            }
            return null;
        }

        /// <summary>
        /// Any failure on a property, such as a missing column or a failed conversion, is
        /// swallowed, and that property keeps its default value.
        /// </summary>
        public static T ToObject<T>(this DataRow row) where T : class, new()
        {
            T obj = new T();
            foreach (PropertyInfo prop in obj.GetType().GetProperties())
            {
                try
                {
                    if (prop.PropertyType.IsGenericType && prop.PropertyType.Name.Contains("Nullable"))
                    {
                        // DBNull.ToString() is empty, so a DBNull cell leaves a Nullable property
                        // null instead of failing conversion.
                        if (!string.IsNullOrEmpty(row[prop.Name].ToString()))
                        {
                            prop.SetValue(obj, Convert.ChangeType(row[prop.Name], Nullable.GetUnderlyingType(prop.PropertyType), null));
                        }
                    }
                    else
                    {
                        prop.SetValue(obj, Convert.ChangeType(row[prop.Name], prop.PropertyType));
                    }
                }
                catch
                {
                    continue;
                }
            }
            return obj;
        }

        /// <summary>
        /// Any exception, including a null table, returns null rather than a partial list.
        /// </summary>
        public static List<T> DataTableToList<T>(this DataTable table) where T : class, new()
        {
            try
            {
                List<T> list = new List<T>();

                foreach (var row in table.AsEnumerable())
                {
                    T obj = row.ToObject<T>();

                    list.Add(obj);
                }

                return list;
            }
            catch
            {
                return null;
            }
        }
    }
}
