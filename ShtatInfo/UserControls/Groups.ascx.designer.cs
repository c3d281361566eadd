namespace ShtatInfo.UserControls {
    
    
    public partial class Groups {
        
        /// <summary>
        /// Элемент управления btnExcel.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxEditors.ASPxButton btnExcel;
        
        /// <summary>
        /// Элемент управления gvGroups.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView gvGroups;
        
        /// <summary>
        /// Элемент управления gvGroupsExport.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxGridView.Export.ASPxGridViewExporter gvGroupsExport;
    }
}
