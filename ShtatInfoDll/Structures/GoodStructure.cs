/*
 * Plain record for one directory hit or one red not-found placeholder; ActiveDirectoryHelper fills
 * it, and UsersTable copies its fields into rows.
 */
namespace ShtatInfoDll.Structures
{
    /// <summary>
    /// Структура для сбоора информации удовлетворяющей заданным условиям
    /// </summary>
    public class GoodStructure
    {
        public string DisplayName;
        public string EmailAddress;
        public string EmployeeId;
        public string Description;
        public string SamAccountName;
        public string Phone;
        public string Sector;
        public string Position;
        public string Company;
        public string Memberof;
        public string Color;
        public string Address;
    }
}
