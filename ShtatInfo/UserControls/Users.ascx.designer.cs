namespace ShtatInfo.UserControls {
    
    
    public partial class Users {
        
        /// <summary>
        /// Элемент управления exportUsers.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxGridView.Export.ASPxGridViewExporter exportUsers;
        
        /// <summary>
        /// Элемент управления btnUserExport.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxButton btnUserExport;
        
        /// <summary>
        /// Элемент управления gvSelUsers.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView gvSelUsers;
    }
}
