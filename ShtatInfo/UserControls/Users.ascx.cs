using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using DevExpress.Web.ASPxGridView;
using ShtatInfoDll.Structures;
using ShtatInfoDll.Helpers;
using ShtatInfoDll.Tables;
using Security;
using DevExpress.Web.ASPxEditors;

namespace ShtatInfo.UserControls
{
    public partial class Users : System.Web.UI.UserControl
    {
        // метки формы, в которые выводятся данные текущего пользователя
        public ASPxLabel lblCurUsr;
        /// <summary>
        /// Default assigns these before this control's Page_Load runs. FillSectorAndDepart writes
        /// into them, so they must not be null by then.
        /// </summary>
        public ASPxLabel lblAccount;
        public ASPxLabel lblTabN;
        public ASPxLabel lblDep;
        public ASPxLabel lblMail;
        public ASPxLabel lblPhone;
        public ASPxLabel lblPosition;
        public ASPxLabel lblSector;
        public ASPxLabel lblPodr;
        public ASPxLabel lblAddress;

        // очищает результат отображения - выбор пользователей
        public void ClearData()
        {
            gvSelUsers.DataSource = null;
            gvSelUsers.DataBind();
        }

        /// <summary>
        /// Holds the text of the selected bank and is compared against literal names in security().
        /// </summary>
        public string cbBank;

        /// <summary>
        /// События - разрешающее работу с кнопкой 'Поиск групп' 
        /// В случае, если для пользователя разрешено работа с этой кнопкой
        /// </summary>
        public EventHandler enableGroupsButton;

        /// <summary>
        /// Обработчик события Page_Load для формы "Users"
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // на первой загрузке - определяем данные текущего пользователя (Request.LogonUserIdentity.Name)
            if (!IsPostBack)
            {
                // Fills the labels and caches sector and company under the page guid.
                FillSectorAndDepart();   
            }



            // 1. проверка - является ли пользователь, который зашел в приложение аутентифицированным для просмотра кнопок и сведений
            //    если 'да' - показываем кнопки/данные, если 'нет' - никаких данных для него (показываем только его данные)

            security(); // контроль - показывать или не показывать кнопки в GridView - информации о пользователях

            // Rebinding the cached search result keeps the grid filled across postbacks.
            if (Session["selusr" + HttpContext.Current.Items["guid"].ToString()] != null)
            {
                gvSelUsers.DataSource = Session["selusr" + HttpContext.Current.Items["guid"].ToString()] as UsersTable;
                gvSelUsers.DataBind();
            }


        }


        /// <summary>
        /// Настраивает доступ текущего пользователя к фотографиям, учетным записям и кнопке поиска групп
        /// </summary>
        private void security()
        {
            // For the two entries named here, photo detail rows are hidden. The checks below can
            // only hide them, never show them again.
            if (cbBank == "Центральный аппарат" || cbBank == "Центральный аппарат, пользователи BRAROTIA")
            {
                gvSelUsers.SettingsDetail.ShowDetailRow = false;// закрепляем возможность смотреть фотографии - только оставшимся обьединениям
            }

            // After a failed directory lookup these keys stay null, so the lookup is retried on
            // every request.
            if (Session["sector" + HttpContext.Current.Items["guid"].ToString()] == null || Session["depart" + HttpContext.Current.Items["guid"].ToString()] == null)
            {
                FillSectorAndDepart();
            }

            // An empty string makes IsAccess return false, so a user without a sector or company
            // gets no photo or group rights.
            string sector = Session["sector" + HttpContext.Current.Items["guid"].ToString()] != null ? Session["sector" + HttpContext.Current.Items["guid"].ToString()].ToString() : "";
            string depart = Session["depart" + HttpContext.Current.Items["guid"].ToString()] != null ? Session["depart" + HttpContext.Current.Items["guid"].ToString()].ToString() : "";

            bool isAccessPhotosDepart = Security.Security.IsAccess(depart, ConfigurationManager.AppSettings["AccessPhotosDepart"]);

            // ПРОВЕРКА - апрува на просмотр аккаутов
            bool isAccessAllAccounts = false;
            // The domain prefix is removed and the name upper-cased. List entries must therefore
            // be upper-case account names without the domain, because IsAccess compares
            // case-sensitively.
            string curUser = HttpContext.Current.User.Identity.Name.ToUpper().Replace("MIVELIX-HQ\\", "");

            if (!isAccessAllAccounts)
            {
                isAccessAllAccounts = Security.Security.IsAccess(curUser, ConfigurationManager.AppSettings["ViewAccountsUsers"]);
            }

            bool isAccessPhotosUsers = Security.Security.IsAccess(curUser, ConfigurationManager.AppSettings["AccessPhotosUSER"]);
            // Photos stay available when either the company or the user is listed.
            if (!isAccessPhotosDepart
                && !isAccessPhotosUsers)
            {
                gvSelUsers.SettingsDetail.ShowDetailRow = false;// закрепляем возможность смотреть фотографии - только оставшимся обьединениям
            }

            // For the second of the named banks the account column stays visible whatever the
            // user's rights.
            if (!isAccessAllAccounts && (cbBank != "Центральный аппарат, пользователи BRAROTIA"))
            {
                gvSelUsers.Columns["Account"].Visible = false;// скрываем колонку с учетными записями
            }


            // отображаем групповую кнопку - только в том случае, если сектор текущего пользователя имеет доступ к группам
            if (Security.Security.IsAccess(sector, ConfigurationManager.AppSettings["AccessToGroups"]))
            {
                // Raised with null sender and arguments. Default's handler uses neither.
                if (enableGroupsButton != null)
                {
                    enableGroupsButton(null, null);
                }
            }


        }




        /// <summary>
        /// Looks up the current user by exact account name in the first configured bank only. When
        /// nothing is found, it returns without touching the labels or Session. Sector comes from
        /// Department, and depart from Company.
        /// </summary>
        private void FillSectorAndDepart()
        {
            // формируем виджет - информация о пользователях в диалоге
            ActiveDirectoryHelper adhelper = new ActiveDirectoryHelper(true);
            GoodStructure gStruct = adhelper.getDataForCurrentUser(HttpContext.Current.User.Identity.Name, ConfigurationManager.AppSettings["ListItem1Value"], "exact");
            if (gStruct == null) { return; }


            // заполняем на виджет, право/лево
            Session["sector" + HttpContext.Current.Items["guid"].ToString()] = gStruct.Sector;
            lblCurUsr.Text = gStruct.DisplayName;
            lblAccount.Text = gStruct.SamAccountName;
            lblTabN.Text = gStruct.EmployeeId;
            lblDep.Text = gStruct.Description;
            lblMail.Text = gStruct.EmailAddress;
            lblPhone.Text = gStruct.Phone;
            lblPosition.Text = gStruct.Position;
            lblSector.Text = gStruct.Sector;
            lblPodr.Text = gStruct.Company;
            lblAddress.Text = gStruct.Address;
            Session["depart" + HttpContext.Current.Items["guid"].ToString()] = gStruct.Company;
        }

        /// <summary>
        /// Обработчик обратной связи события Callback для контрола gvSelUsers (выбранные пользователи)
        /// </summary>
        protected void gvSelUsers_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
        {

            // если event принадлежит, что нужно выводить результат поиска
            if (e.Parameters.StartsWith("LoadSelectUsrs"))
            {
                // через сепаратор получаем критерии поиска
                string[] searchParams = e.Parameters.Split('|'); // разделили результат - на составные


                // 1. проверка - является ли пользователь, который зашел в приложение аутентифицированным для просмотра кнопок и сведений
                //    если 'да' - показываем кнопки/данные, если 'нет' - никаких данных для него (показываем только его данные)

                if (Session["sector"] == null || Session["depart"] == null)
                {
                    FillSectorAndDepart();
                }

                string sector = Session["sector" + HttpContext.Current.Items["guid"].ToString()] == null ? string.Empty : Session["sector" + HttpContext.Current.Items["guid"].ToString()].ToString();
                string depart = Session["depart" + HttpContext.Current.Items["guid"].ToString()] == null ? string.Empty : Session["depart" + HttpContext.Current.Items["guid"].ToString()].ToString();

                // проверка - разрешен ли вывод аккаунтов для выбранных пользаков и кнопок 
                bool isAccessAllAccounts = Security.Security.IsAccess(sector, ConfigurationManager.AppSettings["AccessAllAccounts"]);
                // Same prefix removal and upper-casing as in security(), for the same
                // case-sensitive match.
                string curUser = HttpContext.Current.User.Identity.Name.ToUpper().Replace("MIVELIX-HQ\\", "");

                // Here account rights come from the sector list or the AccessAllAccountsUsers
                // list. security() instead checks ViewAccountsUsers for the column.
                if (!isAccessAllAccounts)
                {
                    isAccessAllAccounts = Security.Security.IsAccess(curUser, ConfigurationManager.AppSettings["AccessAllAccountsUsers"]);
                }


                // доп. проверка - разрешено ли пользователю просмотривать фотографии

                bool isAccessPhotos = Security.Security.IsAccess(depart, ConfigurationManager.AppSettings["AccessPhotosDepart"]);


                // Parameters arrive as "LoadSelectUsrs|text|type|delimiter|bank|mode". Fewer than
                // six parts throws IndexOutOfRangeException.
                UsersTable usersTable = new UsersTable(searchParams[1], searchParams[2], searchParams[3], searchParams[4], searchParams[5], isAccessAllAccounts);

                // сохраняем найденных пользователей в сессии
                Session["selusr" + HttpContext.Current.Items["guid"].ToString()] = usersTable;

                // сворачиваем детализацию - нужно для того, чтобы сразу перерисовать gridview
                gvSelUsers.DetailRows.CollapseAllRows();

                // просто записываем таблицу в результат отрисовки страницы
                gvSelUsers.DataSource = usersTable;
                gvSelUsers.DataBind();




            }
        }

        protected void btnUserExport_Click(object sender, EventArgs e)
        {
            // The exported file always has the same name.
            exportUsers.WriteXlsxToResponse("usersInfo");
        }
    }
}
