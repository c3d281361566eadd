/*
 * Builds an in-memory table of staff rows for one personnel number by running a caller-supplied
 * Oracle query while the table is being constructed. The constructor defines the columns and key
 * first. Then loadDataFromDB opens an MReader, subscribes AddRow to its per-row event, reads and
 * closes the connection. Any collected error message is thrown as a DataException, so the
 * constructor only returns after a load that reported no error.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Data.OracleClient;


namespace ShtatCSO
{
    public class ShtatCSOTable : DataTable
    {
        public const string Id = "Id";
        public const string depart_code = "depart_code";
        public const string depart_name = "depart_name";
        public const string fio = "fio";
        public const string tabnum = "tabnum";
        public const string name_casta = "name_casta";
        public const string fl = "fl";

        private string query; private string conStr;
        /// <summary>
        /// On deserialization the base class restores the columns and rows, and only the table name
        /// is set here.
        /// </summary>
        protected ShtatCSOTable(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            TableName = "ShtatCSOTable";
        }

        public ShtatCSOTable(string query, string conStr, string tabNum = "7053")
        {
            this.query = query;
            this.conStr = conStr;
            this.TableName = "ShtatCSOTable";
            // Id is never filled from the query. AutoIncrement numbers the rows from 0 in steps of
            // 1, so the first three rows get 0, 1 and 2, and the primary key stays unique.
            this.Columns.Add(Id, typeof(uint));
            this.Columns[0].AutoIncrement = true;
            this.Columns.Add(depart_code, typeof(string));
            this.Columns.Add(depart_name, typeof(string));
            this.Columns.Add(fio, typeof(string));
            this.Columns.Add(tabnum, typeof(string));
            this.Columns.Add(name_casta, typeof(string));
            this.Columns.Add(fl, typeof(byte[]));
            this.PrimaryKey = new DataColumn[] { this.Columns[Id] };
            string error = this.loadDataFromDB(tabNum);
            if (error != string.Empty) { throw new DataException(error); }
        }

        //Загрузка данных из БД с помощью соединения и запроса
        string loadDataFromDB(string tabNum)
        {
            //Список параметров
            List<Param> lstparam = new List<Param>
            {
                new Param{Name="tabNum", type=OracleType.NVarChar, Value = tabNum}
            };
            string result = string.Empty;
            //создание объекта подключения
            MReader mr = new MReader();
            //открытие соединения
            result = mr.OpenCon(conStr);
            //событие подгрузки данных
            mr.loadDataEvent += new MReader.LoadData(AddRow);
            //Чтение данных
            if (result == string.Empty) { result = mr.LoadFromDB(query, lstparam); }
            //Закрытие соединения
            string closeResult = mr.CloseCon();
            // An error from opening or loading takes precedence over an error from closing, and
            // both being empty means success.
            return result == string.Empty ? closeResult : result;
        }
        //Метод, вызываемый при событии подгрузки данных из БД
        private void AddRow(OracleDataReader reader)
        {
            //объект строки таблицы
            DataRow row = this.NewRow();
            //содержимое ячеек строки
            row[depart_code] = reader[0];
            row[depart_name] = reader[1];
            row[fio] = reader[2];
            row[tabnum] = reader[3];
            row[name_casta] = reader[4];
            // Columns are read by position 0 to 5, so the query must select them in the same order
            // as these assignments, while Id is left to AutoIncrement.
            row[fl] = reader[5];
            //Добавление новой строки к таблице
            Rows.Add(row);
        }


    }
}
