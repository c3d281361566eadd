using System;

namespace Security
{
    /// <summary>
    /// Правила доступа по спискам из настроек
    /// </summary>
    public static class Security
    {
        /// <summary>
        /// Проверить, входит ли значение в список (элементы через ';')
        /// </summary>
        /// <param name="value">Сектор, подразделение или учетная запись</param>
        /// <param name="list">Список из настроек</param>
        /// <returns>true, если значение - один из элементов списка</returns>
        public static bool IsAccess(string value, string list)
        {
            // An empty value or list never grants access. Entries are trimmed but compared
            // case-sensitively. Example: "B" against "a; B;" gives true, while "b" gives false.
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(list))
                return false;
            foreach (string item in list.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (item.Trim() == value)
                    return true;
            }
            return false;
        }
    }
}
