/*
 * Wraps one Oracle connection that callers open, query and close in that order. Each step reports
 * failure by returning the exception message instead of throwing, and an empty string means
 * success. LoadFromDB binds the given parameters, runs the query and raises loadDataEvent once per
 * row with the reader positioned on that row, so subscribers copy the row's values during the
 * call.
 */
using System;
using System.Collections.Generic;
using System.Data.OracleClient;


namespace ShtatCSO
{
    //Класс подключения и чтения данных из БД
    public class MReader
    {
        //Событие подгрузки данных
        public event LoadData loadDataEvent;
        /// <summary>
        /// Handlers receive the live reader, whose values are only valid until the next Read, so
        /// they must copy what they need inside the handler.
        /// </summary>
        public delegate void LoadData(OracleDataReader reader);
        //объект подключения
        private OracleConnection con;
        public string OpenCon(string strcon)
        {
            string result = string.Empty;
            try
            {
                con = new OracleConnection(strcon);
                con.Open();
            }
            catch (Exception e)
            {
                result = e.Message;
            }
            return result;
        }

        //Закрытие соединения 
        public string CloseCon()
        {
            string result = String.Empty;
            try
            {
                con.Close();
            }
            catch (Exception e)
            {
                result = e.Message;
            }
            return result;
        }

        //Инициализация команды запроса
        private static OracleCommand initCommand(string query, OracleConnection con, List<Param> lparam)
        {
            OracleCommand cmd = new OracleCommand();
            cmd.Connection = con;
            // Zero disables the command timeout, so long queries wait until the server finishes.
            cmd.CommandTimeout = 0;
            cmd.CommandText = query;
            if ((lparam != null) && (lparam.Count > 0))
            {
                foreach (Param p in lparam)
                {
                    cmd.Parameters.Add(Param.addParam(p));
                }
            }
            return cmd;
        }
        //Запрос и загрузка данных из БД
        public string LoadFromDB(string query, List<Param> lparam = null)
        {
            string result = String.Empty;
            OracleCommand cmd = initCommand(query, con, lparam);
            OracleDataReader reader = null;
            try
            {
                // Needs the connection opened by OpenCon. Any failure here or inside a handler is
                // returned as a message rather than thrown.
                reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    // Read advances to the next row.
                    while (reader.Read())
                    {
                        if (loadDataEvent != null)
                        {
                            loadDataEvent(reader);
                        }
                    }
                }
                       
            }
            catch (Exception e)
            {
                result = e.Message;
            }
            finally
            {
                if (reader != null)
                {
                    // Closing the reader in finally frees it even when a handler throws, and
                    // leaves the connection open for CloseCon.
                    reader.Close();
                }
            }
            return result;
        }
    }

}
