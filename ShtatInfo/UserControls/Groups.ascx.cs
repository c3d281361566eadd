using System;
using System.Data;
using System.Web;
using System.Web.UI;
using DevExpress.Web.ASPxGridView;
using System.Configuration;
using System.Collections.Generic;
using ShtatInfoDll.Helpers;
using ShtatInfoDll.Tables;


namespace ShtatInfo.UserControls
{
    public partial class Groups : System.Web.UI.UserControl
    {
        /// <summary>
        /// Обработчик для контрола - в котором отображаются найденные группы доступа
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // если в сессию был добавлен объект найденных групп доступа, то загружаем их в gridView
            if (Session["groups" + HttpContext.Current.Items["guid"].ToString()] != null)
            {
                // Rebinding from the table cached under this page's guid keeps the rows visible
                // across callbacks.
                gvGroups.DataSource = Session["groups" + HttpContext.Current.Items["guid"].ToString()] as GroupTable;
                gvGroups.DataBind();
            }
        }

        /// <summary>
        /// Parameters arrive as "LoadGroups;row key or empty;bank value". Fewer than three parts
        /// throws IndexOutOfRangeException.
        /// </summary>
        protected void gvGroups_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
        {
            // Нужно для загрузки групп доступа
            if (e.Parameters.StartsWith("LoadGroups"))
            {
                string[] callbackParams = e.Parameters.Split(';');

                // если 'selectedUserGrid' = '', то текущий пользователь, 
                // иначе выбранный пользователя
                string selectedUserGrid = callbackParams[1];     
                string account = string.Empty;

                if (selectedUserGrid == string.Empty)
                {
                    // если ничего не приехало, то текущий пользователь именно
                    account = HttpContext.Current.User.Identity.Name; // текущий пользователь

                    // Sent back to the client with the callback result.
                    gvGroups.JSProperties["cp_currUser"] = account;
                }
                else
                {// иначе - выбранного пользователя находим по ключу строки
                 // в сохраненной в сессии таблице выбранных пользователей
                    
                    UsersTable usersTable = Session["selusr" + HttpContext.Current.Items["guid"].ToString()] as UsersTable;
                    // The key is the Id of a row in the table the Users control cached under
                    // "selusr" plus guid. That table and row must exist, or the next line throws.
                    DataRow drUser = usersTable.Rows.Find(Convert.ToUInt32(selectedUserGrid));
                    account = drUser["Account"].ToString();

                }


                // обьединение банка, в котором будет отображаться пользователь
                string cbBank = callbackParams[2];
                if (cbBank != string.Empty)
                {
                    cbBank = callbackParams[2];
                }
                else
                {
                    // An empty bank falls back to the first configured bank.
                    cbBank = ConfigurationManager.AppSettings["ListItem1Value"];
                }


                // поиск групп доступа для текущего пользователя/или выбранного из Gridview пользователя, 'account'
                ActiveDirectoryHelper adHelper = new ActiveDirectoryHelper(true);
                // Returns null when the account is not found. Otherwise it returns the first name
                // component of each memberOf entry.
                List<string> listGroups = adHelper.LoadGroups(account, cbBank);

                // через сессию, запоминаем текущего пользователя
                Session["curaccount" + HttpContext.Current.Items["guid"].ToString()] = account;

                // When no groups are found, the table cached earlier stays in Session and
                // Page_Load shows it again, while curaccount already names the new account.
                if (listGroups != null && listGroups.Count > 0)
                {
                    // Загружаем данные в таблицу и отображаем в GridView
                    GroupTable gTable = new GroupTable(listGroups, cbBank);

                    // запоминаем в сессии - таблицу с группами - для последующего её использования
                    Session["groups" + HttpContext.Current.Items["guid"].ToString()] = gTable;

                    gvGroups.DataSource = gTable;
                    gvGroups.DataBind();


                    // оставляем только группы, начинающиеся с 'acs'
                    gvGroups.FilterExpression = "StartsWith([GroupName], 'acs')";

                }
            }
        }

        protected void btnExcel_Click(object sender, EventArgs e)
        {
            // The account from the last LoadGroups callback becomes the file name. This throws
            // when no search has run under this page's guid.
            gvGroupsExport.WriteXlsxToResponse(Session["curaccount" + HttpContext.Current.Items["guid"].ToString()].ToString());
        }
    }
}
