namespace ShtatInfo.UserControls {
    
    
    public partial class UsersAndGroups {
        
        /// <summary>
        /// Элемент управления popupUsersAndGroups.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxPopupControl.ASPxPopupControl popupUsersAndGroups;
        
        /// <summary>
        /// Элемент управления btnExportUandG.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxButton btnExportUandG;
        
        /// <summary>
        /// Элемент управления ASPxGridViewExporter1.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxGridView.Export.ASPxGridViewExporter ASPxGridViewExporter1;
        
        /// <summary>
        /// Элемент управления gvUsersAndGroups.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView gvUsersAndGroups;
    }
}
