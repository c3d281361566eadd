/*
 * Holds one row per user and group pair by merging a user row with a group row. Its columns are
 * the UsersTable columns plus GroupName, Access and Description. AddRow reads both source rows by
 * these shared column names, so it expects rows from UsersTable and GroupTable, or from tables
 * with the same column names.
 */
using System;
using System.Data;

using ShtatInfoDll.Structures;
using ShtatInfoDll.Helpers;

namespace ShtatInfoDll.Tables
{
    // Represent a strongly named DataTable class.
    [Serializable]
    public class UsersGroupsTable : DataTable
    {
        /// <summary>
        /// Column names used by both the schema and AddRow; the strings match UsersTable.c and the
        /// GroupTable constants, which AddRow relies on.
        /// </summary>
        public class c
        {
            public const string Id = "Id";
            public const string Name = "Name";
            public const string Account = "Account";
            public const string TabNum = "TabNum";
            public const string Department = "Department";
            public const string EMail = "EMail";
            public const string UserAD = "UserAD";
            public const string Position = "Position";
            public const string Phone = "Phone";
            public const string Sector = "Sector";
            public const string Company = "Company";
            public const string Color = "Color";
            public const string Display = "Display";
            public const string Address = "Address";
            public const string GroupName = "GroupName";
            public const string Access = "Access";
            public const string Description = "Description";
        }

        /// <summary>
        /// Restores the table from serialized data, including its columns; only the table name is
        /// set here.
        /// </summary>
        protected UsersGroupsTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
        {
            this.TableName="UsersGroupsTable";
        }

        /// <summary>
        /// Unlike UsersTable, the parameterless constructor builds the full schema, so an empty
        /// table is ready for AddRow.
        /// </summary>
        public UsersGroupsTable()
        {
            this.TableName = "UsersGroupsTable";
            this.Columns.Add(c.Id, typeof(uint));
            // Id auto-increments from 0 by 1; AddRow never sets it, so merged rows get 0, 1, 2 in
            // insertion order.
            this.Columns[0].AutoIncrement = true;
            this.Columns.Add(c.Name, typeof(string));
            this.Columns.Add(c.Account, typeof(string));
            this.Columns.Add(c.TabNum, typeof(string));
            this.Columns.Add(c.Department, typeof(string));
            // UserAD holds a UserInfo object rather than text.
            this.Columns.Add(c.UserAD, typeof(UserInfo));
            this.Columns.Add(c.EMail, typeof(String));
            this.Columns.Add(c.Position, typeof(string));
            this.Columns.Add(c.Phone, typeof(string));
            this.Columns.Add(c.Sector, typeof(string));
            this.Columns.Add(c.Company, typeof(string));
            this.Columns.Add(c.Color, typeof(string));
            // Color defaults to "black" and Display to "block" for rows that never set them.
            this.Columns[c.Color].DefaultValue = "black";
            this.Columns.Add(c.Display, typeof(string));
            this.Columns[c.Display].DefaultValue = "block";
            this.Columns.Add(c.Address, typeof(string));
            this.Columns.Add(c.GroupName, typeof(string));
            this.Columns.Add(c.Access, typeof(string));
            this.Columns.Add(c.Description, typeof(string));
            this.PrimaryKey = new DataColumn[] { this.Columns[c.Id] };
        }

        /// <summary>
        /// Copies every user column except Id, plus the three group columns, into a new row, so one
        /// user added with three groups yields three rows that differ only in Id and the group
        /// columns. A source row lacking any of these column names makes the indexer throw.
        /// </summary>
        public void AddRow(DataRow row, DataRow groups)
        {
            DataRow newRow = this.NewRow();
            newRow[c.Name] = row[c.Name];
            newRow[c.Account] = row[c.Account];
            newRow[c.TabNum] = row[c.TabNum];
            newRow[c.Department] = row[c.Department];
            newRow[c.EMail] = row[c.EMail];
            newRow[c.UserAD] = row[c.UserAD];
            newRow[c.Position] = row[c.Position];
            newRow[c.Phone] = row[c.Phone];
            newRow[c.Sector] = row[c.Sector];
            newRow[c.Company] = row[c.Company];
            newRow[c.Color] = row[c.Color];
            newRow[c.Display] = row[c.Display];
            newRow[c.Address] = row[c.Address];
            newRow[c.GroupName] = groups[c.GroupName];
            newRow[c.Access] = groups[c.Access];
            newRow[c.Description] = groups[c.Description];
            this.Rows.Add(newRow);
        }
    }
}
