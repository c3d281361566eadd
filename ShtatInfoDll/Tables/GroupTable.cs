/*
 * Builds a table of a user's group names, with an access label taken from each name's suffix and a
 * description looked up in the directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ShtatInfoDll.Helpers;

namespace ShtatInfoDll.Tables
{
    // Represent a strongly named DataTable class.
    [Serializable]
    public class GroupTable : DataTable
    {
        public const string Id = "Id";
        public const string GroupName = "GroupName";
        public const string Access = "Access";
        public const string Description = "Description";

        /// <summary>
        /// Deserialization restores columns and rows from the serialized data; only the name is set
        /// here.
        /// </summary>
        protected GroupTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
        {
            this.TableName = "GroupTable";
        }

        /// <summary>
        /// Creates a table with a name but no columns.
        /// </summary>
        public GroupTable()
        {
            this.TableName = "GroupTable";
        }

        public GroupTable(List<string> groups, string bankType)
        {
            this.TableName = "GroupTable";
            // Id auto-increments from 0 by 1, so the first group gets Id 0.
            this.Columns.Add(Id, typeof(uint));
            this.Columns[0].AutoIncrement = true;
            this.Columns.Add(GroupName, typeof(string));
            this.Columns.Add(Access, typeof(string));
            this.Columns.Add(Description, typeof(string));
            this.PrimaryKey = new DataColumn[] { this.Columns[Id] };

            foreach (string groupName in groups)
            {
                DataRow tempRow = this.NewRow();
                tempRow[GroupName] = groupName;
                // Names ending in "$-R" get "Чтение" and names ending in "$-C" get "Изменение";
                // any other name leaves Access as DBNull.
                if (groupName.EndsWith("$-R"))
                    tempRow[Access] = "Чтение";
                if (groupName.EndsWith("$-C"))
                    tempRow[Access] = "Изменение";

                // A new helper for each group means one directory connection per group name.
                ActiveDirectoryHelper helper = new ActiveDirectoryHelper(true);
                tempRow[Description] = helper.LoadGroupInfo(groupName,bankType);

                this.Rows.Add(tempRow);
            }
        }        
    }
}
