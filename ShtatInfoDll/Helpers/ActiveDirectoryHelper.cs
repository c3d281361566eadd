/*
 * Looks up users and groups in Active Directory over LDAP and turns the hits into GoodStructure
 * records or plain group names. Every public method first calls CreateConnection with a bank type.
 * That call picks the server, path and authentication from appSettings and also stores the bank
 * type in loc_bankType, which FindOneItem reads later, so FindOneItem must run after the
 * CreateConnection of the same operation. FindOneItem builds an escaped filter from a search-type
 * constant and a match mode, and can narrow it to accounts that have mail. AddToGoodList maps the
 * hits to records, or to a red placeholder when a search found nothing. Group input goes through
 * FillByGroups, which learns a group's full name from one of its members and then lists every user
 * whose memberOf holds it.
 */
using System;
using System.DirectoryServices;
using System.Collections.Generic;
using System.Text;

using ShtatInfoDll.Structures;
using System.Configuration;

namespace ShtatInfoDll.Helpers
{
    public class ActiveDirectoryHelper
    {
        /// <summary>
        /// Учетная запись
        /// </summary>
        public const string c_account = "уч. запись";
        /// <summary>
        /// Полное имя
        /// </summary>
        public const string c_name = "имя";
        /// <summary>
        /// Номер сотрудника
        /// </summary>
        public const string c_tabnum = "таб. №";
        /// <summary>
        /// Описание
        /// </summary>
        public const string c_department = "подр. (абр.)";
        /// <summary>
        /// group
        /// </summary>
        public const string c_group_name = "группа";
        /// <summary>
        /// полное имя группы
        /// </summary>
        public const string c_group_full_name = "group full name";
        /// <summary>
        /// должность
        /// </summary>
        public const string c_position = "должность";
        /// <summary>
        /// сектор
        /// </summary>
        public const string c_sector = "сектор";
        /// <summary>
        /// компания
        /// </summary>
        public const string c_company = "подразделение";

        /// <summary>
        /// When false, FindOneItem appends (mail=*) to every filter except group-name searches,
        /// unless the current connection is the ListItem3Value one, so only accounts with an e-mail
        /// address come back.
        /// </summary>
        private bool AccessAllAccounts;   //доступ ко всем аккаунтам
        private bool AccessPhotosDepart;

        /// <summary>
        /// Bank type of the latest CreateConnection call, set even when it matched no setting;
        /// FindOneItem compares it with ListItem3Value to decide on the mail restriction.
        /// </summary>
        private string loc_bankType = string.Empty;

        /// <summary>
        /// The flag is fixed for the instance's lifetime; GroupTable passes true, while UsersTable
        /// passes its caller's value.
        /// </summary>
        public ActiveDirectoryHelper(bool isAccessAllAccounts)
        {
            AccessAllAccounts = isAccessAllAccounts;            
        }
       
        #region PrivateMethods

        /// <summary>
        /// Получить значение свойства
        /// </summary>
        /// <param name="searchResult">Результат поиска</param>
        /// <param name="PropertyName">Имя свойства</param>
        /// <returns>Значение свойства</returns>
        private string GetProperty(SearchResult searchResult, string PropertyName)
        {
            // Only the first value of a multivalued property is read; an absent property gives an
            // empty string rather than null, so callers can concatenate results directly, as the
            // Address lines do.
            if (searchResult.Properties.Contains(PropertyName))
            {
                if (searchResult.Properties[PropertyName][0] is string)
                {
                    return searchResult.Properties[PropertyName][0].ToString();
                }
                // Any non-string value is cast to byte[] and decoded as UTF-8, so the property
                // must hold text or bytes; a value of another type makes the cast throw.
                return Encoding.UTF8.GetString((byte[])searchResult.Properties[PropertyName][0]);
            }
            return string.Empty;
        }

        /// <summary>
        /// Reduces each distinguished name in a multivalued property to the value of its first
        /// component, e.g. "CN=Sales,OU=Groups,DC=corp" becomes "Sales". Returns null when the
        /// property is missing. Any exception, such as a value with no '=', ends the loop silently
        /// and returns the names gathered so far.
        /// </summary>
        private List<string> GetPropertyList(SearchResult searchResult, string PropertyName)
        {
            List<string> mylist = null;
            try
            {
                if (searchResult.Properties.Contains(PropertyName))
                {
                    mylist = new List<string>();
                    foreach (string distinguishedName in searchResult.Properties[PropertyName])
                    {
                        string[] strList = distinguishedName.Split(',');
                        string temp = strList[0].Split('=')[1].Trim();
                        mylist.Add(temp);
                    }
                }
            }
            catch
            {
            }
            return mylist;
        }

        /// <summary>
        /// Returns the whole distinguished name, e.g. "CN=Sales,OU=Groups,DC=corp", of the first
        /// value whose leading component equals groupAcc ignoring case. Returns an empty string
        /// when the property is absent or nothing matches. FillByGroups uses this to recover a
        /// group's full name from a member's memberOf.
        /// </summary>
        private string GetGroupFullName(SearchResult searchResult, string PropertyName, string groupAcc)
        {            
            string result = string.Empty;
            if (searchResult.Properties.Contains(PropertyName))
            {                
                foreach (string distinguishedName in searchResult.Properties[PropertyName])
                {
                    string[] strList = distinguishedName.Split(',');
                    string temp = strList[0].Split('=')[1].Trim();
                    if (temp.ToLower() == groupAcc.ToLower())
                    {
                        result = distinguishedName;
                        break;
                    }
                }               
            }
            return result;
        }

        /// <summary>
        /// Экранировать значение для LDAP-фильтра
        /// </summary>
        private static string EscapeLdapValue(string value)
        {
            // Null passes through unchanged, so callers that format the result get an empty value
            // in the filter.
            if (value == null)
                return value;
            // Each filter-special character becomes a backslash plus two hex digits, e.g. "a*b(c)"
            // becomes "a\2ab\28c\29", so typed text cannot add wildcards or clauses; the wildcards
            // callers want are placed outside the escaped value.
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\':
                        sb.Append("\\5c");
                        break;
                    case '*':
                        sb.Append("\\2a");
                        break;
                    case '(':
                        sb.Append("\\28");
                        break;
                    case ')':
                        sb.Append("\\29");
                        break;
                    case '\0':
                        sb.Append("\\00");
                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Создать подключение к бд
        /// </summary>
        /// <returns>Поисковик по БД</returns>
        private DirectorySearcher CreateConnection(string bankType)
        {  
            // The bank type is matched against ListItem1Value, ListItem2Value and ListItem3Value
            // in that order; ready stops later branches if two settings hold the same value, so
            // the first match wins.
            string server = string.Empty;
            string container = string.Empty;

            bool ready = false;
            
            if (bankType == ConfigurationManager.AppSettings["ListItem1Value"])
            {
                server = ConfigurationManager.AppSettings["ADServerMain"];
                container = ConfigurationManager.AppSettings["ADContainerMain"];
                ready = true;
            }
            
            if (!ready && bankType == ConfigurationManager.AppSettings["ListItem2Value"])
            {
                server = ConfigurationManager.AppSettings["ADServerSecond"];
                container = ConfigurationManager.AppSettings["ADContainerSecond"];
                ready = true;
            }

            // The third type shares the second type's server setting but reads its own container
            // setting.
            if (!ready && bankType == ConfigurationManager.AppSettings["ListItem3Value"])
            {
                server = ConfigurationManager.AppSettings["ADServerSecond"];
                container = ConfigurationManager.AppSettings["ADContainerSecondMain"];
            }

            // Recorded before the entry is built, so FindOneItem can tell which connection type it
            // is filtering for.
            loc_bankType = bankType;

            DirectoryEntry entry = null;
            DirectorySearcher dsearcher = null;

            // ready is reset because the same three-way match is repeated to configure the entry.
            ready = false;

            if (bankType == ConfigurationManager.AppSettings["ListItem1Value"])
            {
                entry = new DirectoryEntry();
                // FastBind skips the object-class query on bind; the path names only the server,
                // so searches start at that server's default naming context.
                entry.AuthenticationType = AuthenticationTypes.FastBind;
                entry.Path = "LDAP://" + server;
                ready = true;
            }

            if (!ready && bankType == ConfigurationManager.AppSettings["ListItem2Value"])
            {
                entry = new DirectoryEntry();
                // Secure with no user name or password binds with the current Windows credentials.
                entry.AuthenticationType = AuthenticationTypes.Secure;
                entry.Path = "LDAP://" + server;
                ready = true;
            }

            if (!ready && bankType == ConfigurationManager.AppSettings["ListItem3Value"])
            {
                // The server string given to the constructor becomes the path first and is then
                // replaced, so the search root is the ADContainerSecondMain path.
                entry = new DirectoryEntry(server);
                entry.AuthenticationType = AuthenticationTypes.Secure;
                entry.Path = "LDAP://" + container;
            }

            // A bank type that matched no setting leaves entry null, and null is returned.
            if (entry != null)
            {
                dsearcher = new DirectorySearcher(entry);
            }
            return dsearcher;
        }
        #endregion
        
        #region PublicMethods
        /// <summary>
        /// Метод для загрузки групп пользователя
        /// </summary>
        /// <param name="account">Учетная запись пользователя</param>
        /// <param name="bankType">Тип подключения</param>
        /// <returns>Список групп пользователя</returns>
        public List<string> LoadGroups(string account, string bankType)
        {
            // Returns the group names (first component of each memberOf DN) of the first user
            // whose cn equals the account without its "EXAMPLE-DOM\" prefix, or null when there is
            // no such user or no memberOf. It queries the connection's searcher directly, so
            // FindOneItem's mail restriction does not apply.
            List<string> lstRes = null;
            using (DirectorySearcher dsearcher = CreateConnection(bankType))
            {
                string filter = "(&(objectClass=user){0})";
                // Example: "EXAMPLE-DOM\ivanov" gives the filter (&(objectClass=user)(cn=ivanov)).
                string se = String.Format("(cn={0})", EscapeLdapValue(account.Replace("EXAMPLE-DOM\\", "")));
                filter = String.Format(filter, se);
                dsearcher.Filter = filter;
                SearchResultCollection resultsso = dsearcher.FindAll();
                foreach (SearchResult searchResult in resultsso)
                {
                    // Only the first match is read; any further results are ignored.
                    lstRes = this.GetPropertyList(searchResult, "Memberof");
                    break;
                }
            }
            return lstRes;
        }

        public string LoadGroupInfo(string groupAcc, string bankType)
        {
            // Returns the Description of the first group whose cn equals groupAcc with every
            // backslash removed, or an empty string when no group is found or it has no
            // description; GroupTable calls this once per group.
            string res = String.Empty;
            using(DirectorySearcher dsearcher = CreateConnection(bankType))
            {
                string filter = "(&(objectClass=group){0})";
                groupAcc = groupAcc.Replace("\\","");
                string se = String.Format("(cn={0})", EscapeLdapValue(groupAcc));
                filter = String.Format(filter, se);
                dsearcher.Filter = filter;
                SearchResultCollection resultsso = dsearcher.FindAll();
                foreach (SearchResult searchResult in resultsso)
                {
                    res = this.GetProperty(searchResult, "Description");
                    break;
                }
                return res;
            }            
        }
        /// <summary>
        /// Метод для получения пользователей по заданным параметрам
        /// </summary>
        /// <param name="str">Строка по которой нужна информация</param>
        /// <param name="type">Тип поиска ("account", "name", "tabnum", "department")</param>
        /// <param name="delimeter">Делитель</param>
        /// <returns>Матрица данных</returns>
        public List<GoodStructure> GetUsers(string str, string type, string delimeter, string bankType, string exactType)
        {
            // Splits the input into items and adds, per item, every match as a black record or one
            // red placeholder when nothing matched. The group path returns from inside the using
            // block, so its searcher is disposed too.
            List<GoodStructure> goodlist = new List<GoodStructure>();
            using (DirectorySearcher dsearcher = CreateConnection(bankType))
            {                
                char del;
                // The delimiter arrives as the two-character text backslash-n, not an actual
                // newline; that text selects line splitting, and any other value selects
                // semicolons.
                if (delimeter == @"\n")
                    del = '\n';
                else
                    del = ';';
                // Example: " ivanov; ;petrov " with a semicolon splits to "ivanov", " " and
                // "petrov"; the blank item is skipped below after trimming.
                string[] items = str.Trim().Split(del);
                
                if (type == ActiveDirectoryHelper.c_group_name)
                {
                    // Group input takes a separate path that lists a group's member users instead
                    // of matching user attributes.
                    FillByGroups(type,dsearcher,goodlist,items, exactType);
                    return goodlist;
                }
                for (int i = 0; i < items.Length; i++)
                {                    
                    string sfind = items[i].Trim();
                    if (sfind.Length > 0)
                    {
                        List<String> dummyList;
                        // isExact is false, so exactType decides between prefix, exact and
                        // substring matching; the member-list output is only filled for group
                        // searches and is ignored here.
                        SearchResultCollection searchResult = this.FindOneItem(sfind, type, dsearcher, false, out dummyList, exactType);
                        AddToGoodList(goodlist, searchResult, sfind, type);
                    }              
                }
            }
            return goodlist;
        }

        private void FillByGroups(string type, DirectorySearcher dsearcher, List<GoodStructure> goodlist, string[] arr, string exactType)
        {
            // For each group name, finds the group and its member names, then looks members up by
            // account until one is found. That member's memberOf entry for the group gives the
            // group's full DN, and every user whose memberOf holds that DN is added. Unlike
            // GetUsers, empty items are not skipped here.
            List<String> resGrouplist = null;
            for (int idxArr = 0; idxArr < arr.Length; idxArr++)
            {
                string OneItem = arr[idxArr].Trim();
                // Only resGrouplist, the members' first-component names, is used from this call;
                // the returned collection is replaced below.
                SearchResultCollection searchResult = this.FindOneItem(OneItem, type, dsearcher, true, out resGrouplist, exactType);
                if (resGrouplist != null && resGrouplist.Count > 0)
                {
                    List<String> nextList = null;
                    int idx = 0;
                    bool notFound = false;
                    // Members are tried in list order, and the loop stops at the first whose exact
                    // account search returns results or when the list runs out. Example: with
                    // members "svc1" and "ivanov", if svc1 finds nothing, ivanov is checked next.
                    do
                    {
                        searchResult = this.FindOneItem(resGrouplist[idx], c_account, dsearcher, true, out nextList, exactType);
                        idx++;

                        notFound = searchResult == null;
                        if (!notFound)
                            notFound = (searchResult.Count == 0);
                        if (!notFound)
                            notFound = (resGrouplist.Count == idx - 1);                        
                    } while (notFound && idx < resGrouplist.Count);
                    // searchResult holds the last member search; if no member was found, nothing
                    // is added for this group, not even a placeholder.
                    if (searchResult != null && searchResult.Count > 0)
                    {
                        string resMemberArr = String.Empty;
                        foreach (SearchResult sr in searchResult)
                        {
                            // Compares the member's memberOf entries with the typed group name to
                            // recover that group's full DN.
                            resMemberArr = this.GetGroupFullName(sr, "memberof", OneItem);
                            if (resMemberArr != String.Empty)
                            {
                                // An exact memberof match on the DN returns the group's member
                                // users. With no hits, AddToGoodList adds a red placeholder
                                // carrying only its color, because c_group_full_name has no case
                                // in its switch.
                                searchResult = this.FindOneItem(resMemberArr, c_group_full_name, dsearcher, true, out nextList, exactType);
                                AddToGoodList(goodlist, searchResult, resMemberArr, c_group_full_name);
                                break;
                            }
                        }
                    }
                }
            }
        }
        private void AddToGoodList(List<GoodStructure> goodlist, SearchResultCollection col, string sItem, string type)
        {
            // Hits become black records filled from directory values; no hits become one red
            // record whose field, chosen by type, holds the searched text, so the caller can show
            // what was not found.
            GoodStructure goodStructure;
            if ((col == null || col.Count <= 0) && (type != c_group_name || type != c_group_full_name))
            {
                goodStructure = new GoodStructure();                
                switch (type)
                {
                    case c_account:
                        goodStructure.SamAccountName = sItem;
                        break;
                    case c_name:
                        goodStructure.DisplayName = sItem;
                        break;
                    case c_tabnum:
                        goodStructure.EmployeeId = sItem;
                        break;
                    case c_department:
                        goodStructure.Description = sItem;
                        break;
                    case c_position:
                        goodStructure.Position = sItem;
                        break;
                    case c_sector:
                        goodStructure.Sector = sItem;
                        break;
                    case c_company:
                        goodStructure.Company = sItem;
                        break;
                }
                goodStructure.Color = "red";
                goodlist.Add(goodStructure);
            }
            else
            {
                foreach (SearchResult sr in col)
                {
                    goodStructure = new GoodStructure();
                    goodStructure.SamAccountName = this.GetProperty(sr, "cn");
                    goodStructure.DisplayName = this.GetProperty(sr, "DisplayName");
                    goodStructure.EmailAddress = this.GetProperty(sr, "mail");
                    // The employee number is read from postalcode, the same attribute FindOneItem
                    // searches for c_tabnum.
                    goodStructure.EmployeeId = this.GetProperty(sr, "postalcode");
                    goodStructure.Description = this.GetProperty(sr, "Description");
                    goodStructure.Phone = this.GetProperty(sr, "TelephoneNumber");
                    goodStructure.Position = this.GetProperty(sr, "Title");
                    goodStructure.Sector = this.GetProperty(sr, "Department");
                    goodStructure.Company = this.GetProperty(sr, "Company");
                    goodStructure.Color = "black";
                    // Locality, street and office go on separate lines, with "кабинет: " added
                    // only when an office is present; e.g. l "City", no street and office "12"
                    // give "City", an empty line, then "кабинет: 12".
                    goodStructure.Address = this.GetProperty(sr, "l") + Environment.NewLine + this.GetProperty(sr, "streetaddress") + Environment.NewLine + (this.GetProperty(sr, "physicaldeliveryofficename") == "" ? "" : "кабинет: ") + this.GetProperty(sr, "physicaldeliveryofficename");
                    // Only the first memberOf value is kept, as a full DN.
                    goodStructure.Memberof = this.GetProperty(sr, "Memberof");

                    goodlist.Add(goodStructure);
                }
            }
        }

        public GoodStructure getDataForCurrentUser(string inaccount, string bankType, string exactType)
        {
            // Returns the first exact account match as a black record without Memberof, or null
            // when nothing is found; because the search goes through FindOneItem, the mail
            // restriction applies when AccessAllAccounts is false.
            GoodStructure userDatainfo = null;
            using (DirectorySearcher dsearcher = CreateConnection(bankType))
            {
                List<String> resGrouplist = null;
                SearchResultCollection searchResult = this.FindOneItem(inaccount, c_account, dsearcher, true, out resGrouplist, exactType);
                if (searchResult != null && searchResult.Count > 0)
                {
                    userDatainfo = new GoodStructure();
                    foreach (SearchResult sr in searchResult)
                    {
                        userDatainfo.SamAccountName = this.GetProperty(sr, "cn");
                        userDatainfo.DisplayName = this.GetProperty(sr, "DisplayName");
                        userDatainfo.EmailAddress = this.GetProperty(sr, "mail");
                        userDatainfo.EmployeeId = this.GetProperty(sr, "postalcode");
                        userDatainfo.Description = this.GetProperty(sr, "Description");
                        userDatainfo.Phone = this.GetProperty(sr, "TelephoneNumber");
                        userDatainfo.Position = this.GetProperty(sr, "Title");
                        userDatainfo.Sector = this.GetProperty(sr, "Department");
                        userDatainfo.Company = this.GetProperty(sr, "Company");
                        userDatainfo.Color = "black";
                        userDatainfo.Address = this.GetProperty(sr, "l") + Environment.NewLine + this.GetProperty(sr, "streetaddress") + Environment.NewLine + (this.GetProperty(sr, "physicaldeliveryofficename") == "" ? "" : "кабинет: ") + this.GetProperty(sr, "physicaldeliveryofficename");
                        break;
                    }
                }
            }
            return userDatainfo;            
        }

        
        #endregion

        #region Find one item
        
        private SearchResultCollection FindOneItem(String str, String type, DirectorySearcher dsearcher, bool isExact, out List<string> resAcc, string exactType)
        {
            SearchResultCollection ret = null;
            string filter;
            string se;
            // A new searcher on the same root leaves the caller's searcher and its filter
            // untouched; the new searcher is disposed in finally.
            DirectorySearcher searcher = new DirectorySearcher(dsearcher.SearchRoot);

            try
            {
                filter = "(&(objectClass=user){0})";
                if (type == ActiveDirectoryHelper.c_group_name)
                {
                    filter = "(&(objectClass=group){0})";
                }
                se = String.Empty;
                // A nonzero page size makes the search paged, so results beyond the server's size
                // limit still arrive, in pages of 30.
                searcher.PageSize = 30;
                // Each attribute type has three modes: startWith appends a wildcard, contain wraps
                // the value in wildcards, and exact uses the value as is. An unknown exactType
                // leaves se empty, so the filter matches on object class alone, plus mail when
                // that is added.
                switch (type)
                {
                    case ActiveDirectoryHelper.c_account:
                        // isExact overrides exactType for accounts, and the domain prefix is
                        // removed before escaping.
                        if (isExact)
                        {
                            se = String.Format("(cn={0})", EscapeLdapValue(str.Replace("EXAMPLE-DOM\\", "")));
                        }
                        else
                        {
                            switch (exactType)
                            {
                                case "startWith":
                                    se = String.Format("(cn={0}*)", EscapeLdapValue(str.Replace("EXAMPLE-DOM\\", "")));
                                    break;
                                case "exact":
                                    se = String.Format("(cn={0})", EscapeLdapValue(str.Replace("EXAMPLE-DOM\\", "")));
                                    break;
                                case "contain":
                                    se = String.Format("(cn=*{0}*)", EscapeLdapValue(str.Replace("EXAMPLE-DOM\\", "")));
                                    break;
                            }
                        }
                        break;
                    case ActiveDirectoryHelper.c_name:
                        switch (exactType)
                        {
                            case "startWith":
                                se = String.Format("(DisplayName={0}*)", EscapeLdapValue(str));
                                break;
                            case "exact":
                                se = String.Format("(DisplayName={0})", EscapeLdapValue(str));
                                break;
                            case "contain":
                                se = String.Format("(DisplayName=*{0}*)", EscapeLdapValue(str));
                                break;
                        }
                        break;
                    case ActiveDirectoryHelper.c_tabnum:
                        switch (exactType)
                        {
                            case "startWith":
                                se = String.Format("(postalcode={0}*)", EscapeLdapValue(str));
                                break;
                            case "exact":
                                se = String.Format("(postalcode={0})", EscapeLdapValue(str));
                                break;
                            case "contain":
                                se = String.Format("(postalcode=*{0}*)", EscapeLdapValue(str));
                                break;
                        }
                        break;
                    case ActiveDirectoryHelper.c_department:
                        switch (exactType)
                        {
                            case "startWith":
                                se = String.Format("(Description={0}*)", EscapeLdapValue(str));
                                break;
                            case "exact":
                                se = String.Format("(Description={0})", EscapeLdapValue(str));
                                break;
                            case "contain":
                                se = String.Format("(Description=*{0}*)", EscapeLdapValue(str));
                                break;
                        }
                        break;
                    case ActiveDirectoryHelper.c_group_name:
                        // Group names are always matched exactly, whatever exactType says.
                        se = String.Format("(cn={0})", EscapeLdapValue(str));
                        break;
                    case ActiveDirectoryHelper.c_group_full_name:
                        // FillByGroups passes a full DN here to find the users listed directly in
                        // that group.
                        se = String.Format("(memberof={0})", EscapeLdapValue(str));
                        break;
                    case ActiveDirectoryHelper.c_position:
                        switch (exactType)
                        {
                            case "startWith":
                                se = String.Format("(Title={0}*)", EscapeLdapValue(str));
                                break;
                            case "exact":
                                se = String.Format("(Title={0})", EscapeLdapValue(str));
                                break;
                            case "contain":
                                se = String.Format("(Title=*{0}*)", EscapeLdapValue(str));
                                break;
                        }
                        break;
                    case ActiveDirectoryHelper.c_sector:
                        switch (exactType)
                        {
                            case "startWith":
                                se = String.Format("(Department={0}*)", EscapeLdapValue(str));
                                break;
                            case "exact":
                                se = String.Format("(Department={0})", EscapeLdapValue(str));
                                break;
                            case "contain":
                                se = String.Format("(Department=*{0}*)", EscapeLdapValue(str));
                                break;
                        }
                        break;
                    case ActiveDirectoryHelper.c_company:
                        switch (exactType)
                        {
                            case "startWith":
                                se = String.Format("(Company={0}*)", EscapeLdapValue(str));
                                break;
                            case "exact":
                                se = String.Format("(Company={0})", EscapeLdapValue(str));
                                break;
                            case "contain":
                                se = String.Format("(Company=*{0}*)", EscapeLdapValue(str));
                                break;
                        }
                        break;
                }
                // Example: c_name, contain and "Ivan", without full access and on a connection
                // other than ListItem3Value, give
                // (&(objectClass=user)(DisplayName=*Ivan*)(mail=*)).
                if (!AccessAllAccounts && type != ActiveDirectoryHelper.c_group_name)
                {
                    if (loc_bankType != ConfigurationManager.AppSettings["ListItem3Value"])
                        se += "(mail=*)";
                }
                filter = String.Format(filter, se);
                searcher.Filter = filter;
                ret = searcher.FindAll();
                resAcc = null;
                // Only group searches fill resAcc, from the first group found; all other searches
                // leave it null.
                if (ret != null && ret.Count > 0 && type == ActiveDirectoryHelper.c_group_name)
                {
                    resAcc = GetPropertyList(ret[0], "Member");
                    if (resAcc == null || resAcc.Count <= 0)
                    {
                        // A large group can return its members only under a ranged attribute name;
                        // this reads the first range, so it gets at most the first 1500 members.
                        resAcc = GetPropertyList(ret[0], "member;range=0-1499");
                    }
                }
            }
            finally
            {
                if (searcher != null)
                {
                    searcher.Dispose();
                }
            }

            return ret;
        }

        #endregion
    }
}
