namespace ShtatInfoDll.Structures
{
    /// <summary>
    /// Структура для хранения данных о пользователе из DomainServices
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// UsersTable creates one per row and stores it in column UserAD.
        /// </summary>
        public string SamAccountName;
        public string DisplayName;
        public string EmailAddress;
        public string EmployeeId;
        public string Description;
    }
}
