/*
 * Checks the extension methods and the static helper that turn lists and single objects into
 * DataTables and rows back into objects. Columns are matched by property name, nulls become
 * DBNull, and nullable properties are stored under their underlying type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BussinessLayer;
using Xunit;

namespace BussinessLayer.Tests
{
    public class ObjectToDatableTests
    {
        public class Device
        {
            public string IMEI { get; set; }
            public int Price { get; set; }
        }

        /// <summary>
        /// Has a nullable property, to test how null values and int? columns are handled.
        /// </summary>
        public class GradedDevice
        {
            public string IMEI { get; set; }
            public int? Grade { get; set; }
        }

        [Fact]
        public void ListGoesToATableAndBackToAList()
        {
            var devices = new List<Device> { new Device { IMEI = "356938035643809", Price = 120 }, new Device { IMEI = "490154203237518", Price = 75 } };

            DataTable table = devices.ListToDataTable("Devices");

            Assert.Equal("Devices", table.TableName);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("490154203237518", table.Rows[1]["IMEI"]);
            Assert.Equal(75, table.Rows[1]["Price"]);

            List<Device> back = table.DataTableToList<Device>();
            Assert.Equal(new[] { "356938035643809", "490154203237518" }, back.ConvertAll(d => d.IMEI));
            Assert.Equal(new[] { 120, 75 }, back.ConvertAll(d => d.Price));

            Device second = table.Rows[1].ToObject<Device>();
            Assert.Equal("490154203237518", second.IMEI);
            Assert.Equal(75, second.Price);
        }

        [Fact]
        public void AListWithANullablePropertyGoesToATableAndBack()
        {
            var devices = new List<GradedDevice> { new GradedDevice { IMEI = "356938035643809", Grade = 3 }, new GradedDevice { IMEI = "490154203237518" } };

            DataTable table = devices.ListToDataTable("GradedDevices");

            // The Grade column has type int, not int?, since a DataTable column cannot hold a
            // Nullable type.
            Assert.Equal(typeof(int), table.Columns["Grade"].DataType);
            Assert.Equal(3, table.Rows[0]["Grade"]);
            Assert.Equal(DBNull.Value, table.Rows[1]["Grade"]);
            Assert.Equal(new int?[] { 3, null }, table.DataTableToList<GradedDevice>().ConvertAll(d => d.Grade));
        }

        /// <summary>
        /// The table has only a string Grade column, so converting a row must parse the text and
        /// leave IMEI unset.
        /// </summary>
        [Fact]
        public void RowToObjectConvertsValuesLeavesEmptyNullablesAndSkipsMissingColumns()
        {
            var table = new DataTable();
            table.Columns.Add("Grade", typeof(string));
            table.Rows.Add("3");
            table.Rows.Add("");

            GradedDevice graded = table.Rows[0].ToObject<GradedDevice>();
            GradedDevice ungraded = table.Rows[1].ToObject<GradedDevice>();

            // The text "3" becomes the int 3, and the empty string becomes null instead of failing
            // to parse.
            Assert.Equal(3, graded.Grade);
            Assert.Null(ungraded.Grade);
            Assert.Null(graded.IMEI);
        }

        [Fact]
        public void OneObjectGoesToAOneRowTableWithNullsAsDBNull()
        {
            DataTable table = ObjectToDatable.GetDataTableFromObjects(new GradedDevice { IMEI = "356938035643809" }, "Devices");

            Assert.Equal("Devices", table.TableName);
            Assert.Equal(1, table.Rows.Count);
            Assert.Equal(typeof(int), table.Columns["Grade"].DataType);
            Assert.Equal("356938035643809", table.Rows[0]["IMEI"]);
            Assert.Equal(DBNull.Value, table.Rows[0]["Grade"]);
            // A null object gives a null table, not an empty one.
            Assert.Null(ObjectToDatable.GetDataTableFromObjects(null, "Devices"));
        }
    }
}
