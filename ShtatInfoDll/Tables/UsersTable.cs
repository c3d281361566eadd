/*
 * Runs a user search through ActiveDirectoryHelper and loads each returned record into a row of
 * this table. Found users get Color "black" and Display "block", while items that matched nothing
 * get Color "red" and Display "none". GetRow later finds a row by the text of its auto-incremented
 * Id.
 */
using System;
using System.Data;
using System.Collections.Generic;

using ShtatInfoDll.Structures;
using ShtatInfoDll.Helpers;

namespace ShtatInfoDll.Tables
{
    // Represent a strongly named DataTable class.
    [Serializable]
    public class UsersTable : DataTable
    {
        /// <summary>
        /// Column names for the schema; UsersGroupsTable.c repeats the same strings, so AddRow can
        /// copy rows from this table.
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
        }

        /// <summary>
        /// Deserialization restores columns and rows; only the name is set here.
        /// </summary>
        protected UsersTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
        {
            this.TableName="UsersTable";
        }

        /// <summary>
        /// Creates a table with a name but no columns or rows.
        /// </summary>
        public UsersTable()
        {
            this.TableName = "UsersTable";
        }

        /// <summary>
        /// The arguments go straight to GetUsers, and isAccessAllAccounts decides the mail
        /// restriction; the directory queries run during construction.
        /// </summary>
        public UsersTable(string str, string type, string delimeter, string bankType, string exactType, bool isAccessAllAccounts)
        {
            this.TableName = "UsersTable";
            this.Columns.Add(c.Id, typeof(uint));
            // Ids start at 0 and step by 1, so rows get 0, 1, 2 in the order GetUsers returned the
            // records.
            this.Columns[0].AutoIncrement = true;
            this.Columns.Add(c.Name, typeof(string));
            this.Columns.Add(c.Account, typeof(string));
            this.Columns.Add(c.TabNum, typeof(string));
            this.Columns.Add(c.Department, typeof(string));
            this.Columns.Add(c.UserAD, typeof(UserInfo));
            this.Columns.Add(c.EMail, typeof(String));
            this.Columns.Add(c.Position, typeof(string));
            this.Columns.Add(c.Phone, typeof(string));
            this.Columns.Add(c.Sector, typeof(string));
            this.Columns.Add(c.Company, typeof(string));
            this.Columns.Add(c.Color, typeof(string));
            this.Columns[c.Color].DefaultValue = "black";
            this.Columns.Add(c.Display, typeof(string));
            this.Columns[c.Display].DefaultValue = "block";
            this.Columns.Add(c.Address, typeof(string));
            this.PrimaryKey = new DataColumn[] { this.Columns[c.Id] };

            ActiveDirectoryHelper ADHelper = new ActiveDirectoryHelper(isAccessAllAccounts);
            List<GoodStructure> goodlist = ADHelper.GetUsers(str, type, delimeter, bankType, exactType);
            foreach (GoodStructure goodstruct in goodlist)
            {
                DataRow tempRow = this.NewRow();
                tempRow[c.Account] = goodstruct.SamAccountName;
                tempRow[c.Department] = goodstruct.Description;
                tempRow[c.TabNum] = goodstruct.EmployeeId;
                tempRow[c.Name] = goodstruct.DisplayName;
                // The row holds a UserInfo built from five record fields, and those fields are
                // filled through the row after the object is stored.
                tempRow[c.UserAD] = new UserInfo();
                ((UserInfo)tempRow[c.UserAD]).SamAccountName = goodstruct.SamAccountName;
                ((UserInfo)tempRow[c.UserAD]).DisplayName = goodstruct.DisplayName;
                ((UserInfo)tempRow[c.UserAD]).EmailAddress = goodstruct.EmailAddress;
                ((UserInfo)tempRow[c.UserAD]).EmployeeId = goodstruct.EmployeeId;
                ((UserInfo)tempRow[c.UserAD]).Description = goodstruct.Description;
                tempRow[c.EMail] = goodstruct.EmailAddress;
                tempRow[c.Phone] = goodstruct.Phone;
                tempRow[c.Position] = goodstruct.Position;
                tempRow[c.Sector] = goodstruct.Sector;
                tempRow[c.Company] = goodstruct.Company;
                tempRow[c.Color] = goodstruct.Color;
                // Not-found placeholders are hidden by setting Display to "none"; other rows keep
                // the "block" default.
                if (goodstruct.Color == "red")
                {
                    tempRow[c.Display] = "none";
                }
                tempRow[c.Address] = goodstruct.Address;
                this.Rows.Add(tempRow);
            }
        }

        public DataRow GetRow(string newRowId)
        {
            // Scans the rows in order and compares the text of each Id with newRowId, e.g. Id 2
            // matches "2"; returns null when no row matches.
            DataRow curRow = null ;
            foreach (DataRow row in this.Rows)
            {
                if (row[c.Id].ToString() == newRowId)
                {
                    curRow = row;
                    break;
                }
            }
            return curRow;
        }
    }
}
