namespace ShtatInfo {
    
    
    public partial class Default {
        
        /// <summary>
        /// Элемент управления form1.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// Элемент управления hdnGuidPage.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdnGuidPage;
        
        /// <summary>
        /// Элемент управления popEditLoadingPanel.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxLoadingPanel.ASPxLoadingPanel popEditLoadingPanel;
        
        /// <summary>
        /// Элемент управления mUserInput.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxMemo mUserInput;
        
        /// <summary>
        /// Элемент управления cbSearchType.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox cbSearchType;
        
        /// <summary>
        /// Элемент управления cbBank.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox cbBank;
        
        /// <summary>
        /// Элемент управления cbExcat.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox cbExcat;
        
        /// <summary>
        /// Элемент управления btnSelUserAndGroups.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnSelUserAndGroups;
        
        /// <summary>
        /// Элемент управления ASPxLabel1.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabel1;
        
        /// <summary>
        /// Элемент управления lblCurUsr.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel lblCurUsr;
        
        /// <summary>
        /// Элемент управления ASPxLabel2.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabel2;
        
        /// <summary>
        /// Элемент управления lblAccount.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel lblAccount;
        
        /// <summary>
        /// Элемент управления ASPxLabel3.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabel3;
        
        /// <summary>
        /// Элемент управления lblTabN.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel lblTabN;
        
        /// <summary>
        /// Элемент управления ASPxLabel4.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabel4;
        
        /// <summary>
        /// Элемент управления lblDep.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel lblDep;
        
        /// <summary>
        /// Элемент управления ASPxLabel5.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabel5;
        
        /// <summary>
        /// Элемент управления lblMail.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel lblMail;
        
        /// <summary>
        /// Элемент управления ASPxLabel6.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabel6;
        
        /// <summary>
        /// Элемент управления lblPhone.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel lblPhone;
        
        /// <summary>
        /// Элемент управления ASPxLabel7.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabel7;
        
        /// <summary>
        /// Элемент управления lblPosition.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel lblPosition;
        
        /// <summary>
        /// Элемент управления ASPxLabel8.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabel8;
        
        /// <summary>
        /// Элемент управления lblSector.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel lblSector;
        
        /// <summary>
        /// Элемент управления ASPxLabel9.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabel9;
        
        /// <summary>
        /// Элемент управления lblPodr.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel lblPodr;
        
        /// <summary>
        /// Элемент управления ASPxLabel10.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabel10;
        
        /// <summary>
        /// Элемент управления lblAddress.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel lblAddress;
        
        /// <summary>
        /// Элемент управления cbDelimeters.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox cbDelimeters;
        
        /// <summary>
        /// Элемент управления Users1.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::ShtatInfo.UserControls.Users Users1;
        
        /// <summary>
        /// Элемент управления Groups1.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::ShtatInfo.UserControls.Groups Groups1;
        
        /// <summary>
        /// Элемент управления UsersAndGroups.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::ShtatInfo.UserControls.UsersAndGroups UsersAndGroups;
    }
}
