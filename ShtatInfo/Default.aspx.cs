using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView;
using ShtatCSO;
using ShtatInfoDll.Tables;
using ShtatInfoDll.Structures;
using DevExpress.Web.ASPxEditors;
using System.Configuration;
using ShtatInfoDll.Helpers;

namespace ShtatInfo
{
    public partial class Default : System.Web.UI.Page
    {

        /// <summary>
        /// Обработчик события, разрешающего работу с кнопкой поиска групп доступа
        /// </summary>
        void Users1_enableGroupsButton(object sender, EventArgs e)
        {
            btnSelUserAndGroups.Visible = true;
        }

        /// <summary>
        /// Обработчик события Page_Load для формы Default
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // если список обьединений банков не заполнен
            if (cbBank.Items.Count == 0)
            {
                // Filled only when empty, so a postback neither duplicates the items nor resets
                // the selection. The first setting value also serves elsewhere as the default
                // bank.
                cbBank.Items.Add(ConfigurationManager.AppSettings["ListItem1Text"], ConfigurationManager.AppSettings["ListItem1Value"]);
                cbBank.Items.Add(ConfigurationManager.AppSettings["ListItem2Text"], ConfigurationManager.AppSettings["ListItem2Value"]);
                cbBank.Items.Add(ConfigurationManager.AppSettings["ListItem3Text"], ConfigurationManager.AppSettings["ListItem3Value"]);

                cbBank.SelectedIndex = 0; // по умолчанию - первый элемент
            }


            // подписываемся на событие контрола __Users1, разрешающее кнопку поиска групп
            if (this.Users1.enableGroupsButton == null)
            {
                // The handler is attached only while none is set, so the button event fires one
                // handler.
                this.Users1.enableGroupsButton += Users1_enableGroupsButton;
            }

            // помещаем в контрол пользоватедей, информацию, о том какое обьединение банка может быть доступно
            this.Users1.cbBank = cbBank.SelectedItem.Text;


            // на первой загрузке формы - генерируем guid
            if (!IsPostBack)
            {
                // Kept in a hidden field so it survives postbacks. It suffixes every Session key,
                // which lets several open copies of the page keep separate data in one session.
                hdnGuidPage.Value = Guid.NewGuid().ToString();
            }

            // guid нам потребуется в некоторых контролах - поэтому помещаем его в 'HttpContext.Current.Items' 
            HttpContext.Current.Items["guid"] = hdnGuidPage.Value;

            // устанавливаем контрол __Users1
            this.Users1.lblCurUsr = this.lblCurUsr;
            this.Users1.lblAccount = this.lblAccount;
            this.Users1.lblTabN = this.lblTabN;
            this.Users1.lblDep = this.lblDep;
            this.Users1.lblMail = this.lblMail;
            this.Users1.lblPhone = this.lblPhone;
            this.Users1.lblPosition = this.lblPosition;
            this.Users1.lblSector = this.lblSector;
            this.Users1.lblPodr = this.lblPodr;
            this.Users1.lblAddress = this.lblAddress;

        }
    }
}
