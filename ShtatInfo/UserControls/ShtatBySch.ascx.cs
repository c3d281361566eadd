/*
 * Fills the detail grid for one row of the users master grid. It gets the page guid, finds the
 * chosen user by the master-row key in the session "selusr" table, and binds a table built from
 * that user's TabNum and two app settings.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;
using ShtatInfoDll.Tables;
using System.Configuration;
using ShtatCSO;

namespace ShtatInfo.UserControls
{
    public partial class ShtatBySch : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void gvShtatBySch_BeforePerformDataSelect(object sender, EventArgs e)
        {

            if (HttpContext.Current.Items.Contains("guid"))
            {
                gvShtatBySch.JSProperties["cp_guid"] = HttpContext.Current.Items["guid"].ToString();
            }

            // The lookup runs only when a guid is known for this grid. Otherwise no data source is
            // assigned.
            if (gvShtatBySch.JSProperties.ContainsKey("cp_guid"))
            {
                // ключ строки мастер-таблицы в gridView, в котором отображаются пользователи
                uint rowKey = Convert.ToUInt32(((ASPxGridView)sender).GetMasterRowKeyValue());

                // If the session entry is missing or is not a UsersTable, "as" yields null and the
                // method returns without binding data.
                UsersTable selusr = (Session["selusr" + gvShtatBySch.JSProperties["cp_guid"]] as UsersTable);
                
                // по ключу строки - выбираем строку из сохраненной таблицы выбранных пользователей (сохранена в сессии 'selusr')
                
                if (selusr == null) { return; }

                System.Data.DataRow drSelusr = selusr.Rows.Find(rowKey);

                // получили табельный выбранного пользователя
                string selusrTabN = drSelusr["TabNum"].ToString();

                ShtatCSOTable shtatCSOTable = new ShtatCSOTable(ConfigurationManager.AppSettings["PhotoQuery"], ConfigurationManager.AppSettings["DBConnect"], selusrTabN);
                gvShtatBySch.DataSource = shtatCSOTable;

            }

        }
    }
}
