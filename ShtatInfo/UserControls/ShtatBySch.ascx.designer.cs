namespace ShtatInfo.UserControls {
    
    
    public partial class ShtatBySch {
        
        /// <summary>
        /// Элемент управления gvShtatBySch.
        /// </summary>
        /// <remarks>
        /// Автоматически созданное поле.
        /// Чтобы изменить, переместите объявление поля из файла конструктора в файл кода программной части.
        /// </remarks>
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView gvShtatBySch;
    }
}
