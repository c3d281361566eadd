using System;
using System.Data;
using System.Web;
using System.Web.UI;
using DevExpress.Web.ASPxGridView;
using System.Configuration;
using ShtatInfoDll.Tables;
using System.Collections.Generic;
using ShtatInfoDll.Helpers;

namespace ShtatInfo.UserControls
{
    public partial class UsersAndGroups : System.Web.UI.UserControl
    {
        /// <summary>
        /// Вспомогательная переменная - которая хранит загрузку связкой 'Пользователь + его группы
        /// </summary>
        private UsersGroupsTable propUsersAndGroups
        {
            // The guid object is concatenated directly. When Items has no guid, the key becomes
            // just "selusrgrp".
            get { return Session["selusrgrp" + HttpContext.Current.Items["guid"]] as UsersGroupsTable; }
            set { Session["selusrgrp" + HttpContext.Current.Items["guid"]] = value; }
        }

        /// <summary>
        /// Обработчик события Page Load для контрола "Пользователи и группы"
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Rebinds the cached result on every request. A null source gives an empty grid.
            gvUsersAndGroups.DataSource = propUsersAndGroups;
            gvUsersAndGroups.DataBind();
        }

        protected void btnExportUandG_Click(object sender, EventArgs e)
        {
            ASPxGridViewExporter1.WriteXlsToResponse("Users_And_Groups");
        }
        /// <summary>
        /// Grants account visibility when the sector is in AccessAllAccounts or the user is in
        /// AccessAllAccountsUsers, the same rule as the search callback in Users.
        /// </summary>
        private bool isAccessAllAccounts()
        {
            string sector = (Session["sector" + HttpContext.Current.Items["guid"]] == null) ? string.Empty : Session["sector" + HttpContext.Current.Items["guid"]].ToString();
            // The domain prefix is removed and the name upper-cased to match the case-sensitive
            // lists.
            string curUser = HttpContext.Current.User.Identity.Name.ToUpper().Replace("MIVELIX-HQ\\", "");

            if (sector == null) { return false; }

            // проверка - разрешен ли вывод аккаунтов для выбранных пользаков и кнопок 
            bool isAccessAllAccounts = Security.Security.IsAccess(sector, ConfigurationManager.AppSettings["AccessAllAccounts"]);
            if (!isAccessAllAccounts)
            {
                isAccessAllAccounts = Security.Security.IsAccess(curUser, ConfigurationManager.AppSettings["AccessAllAccountsUsers"]);
            }

            return isAccessAllAccounts;
        }
        protected void gvUsersAndGroups_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
        {

            if (HttpContext.Current.Items.Contains("guid"))
            {
                gvUsersAndGroups.JSProperties["cp_guid"] = HttpContext.Current.Items["guid"].ToString();
            }

            // вывести результат поиска групп каждого пользователя, в том случае - если найдены выбранные пользователи и для них введена дата поиска групп
            if (e.Parameters.StartsWith("gvUsersAndGroupsUpdate") && gvUsersAndGroups.JSProperties.ContainsKey("cp_guid"))
            {
                // Важный код:
                // __ Получили набор параметров 'gvUsersAndGroupsUpdate|Val|Val|Val|Val|Val'
                // __ И с помощью него получили таблицу 'ShtatInfoDll.Tables.UsersTable' - 
                // __ - теперь её необходимо обрабатывать
                string[] searchParams = e.Parameters.Split('|');
                bool isAccessAllAccounts = this.isAccessAllAccounts();
                // Fewer than six '|' parts throws IndexOutOfRangeException.
                UsersTable usersTable = new UsersTable(searchParams[1], searchParams[2], searchParams[3], searchParams[4], searchParams[5], isAccessAllAccounts); // 1- текст, 2- тип поиска, 3- разделитель, 4- банк, 5- режим
                UsersGroupsTable ugTable = new UsersGroupsTable();

                foreach (DataRow drUser in usersTable.Rows)
                {
                    // поиск групп доступа для текущего пользователя/или выбранного из Gridview пользователя, 'account'
                    ActiveDirectoryHelper adHelper = new ActiveDirectoryHelper(isAccessAllAccounts);
                    object account = drUser["Account"];
                    // One directory query per user, in the bank given by part 4. Users with no
                    // groups add no rows, so they are absent from the result.
                    List<string> listGroups = adHelper.LoadGroups(account.ToString(), searchParams[4]);
                    if (listGroups != null && listGroups.Count > 0)
                    {
                        GroupTable gTable = new GroupTable(listGroups, searchParams[4]);  // Загружаем данные в таблицу и отображаем в GridView

                        foreach (DataRow drGTable in gTable.Rows)
                        {
                            // One output row per user and group pair. Example: three users with
                            // two groups each give six rows.
                            ugTable.AddRow(drUser, drGTable);
                        }
                    }
                }


                // Stored before binding, so later requests redraw the same result through
                // Page_Load.
                propUsersAndGroups = ugTable; // сохраняем для дальнейшего использования - чтобы просто перерисовать
                gvUsersAndGroups.DataSource = ugTable;
                gvUsersAndGroups.DataBind();

            }


        }
    }
}
