/*
 * Drives the served page through WebApp in the way the browser's script does, and checks either
 * grid html or downloaded workbooks. Each test signs in as its own user with a new WebApp, so
 * cookies and page state do not carry from one test to another. Search is the shared entry point:
 * it posts the users grid callback with a pipe-separated argument and sets cbBank to the same
 * bank. Sheet turns the first sheet of a download into one "|"-joined string per row.
 */
using System;
using System.IO;
using System.Linq;
using NPOI.SS.UserModel;
using Xunit;

namespace ShtatInfo.Tests
{
    // Through the running application (start.sh), posting the page as the browser's script does.
    public class PageTests
    {
        /// <summary>
        /// This is the grid's form name for __EVENTTARGET; its rendered table id is
        /// Users1_gvSelUsers, with "_" in place of "$", which is what Grid searches for.
        /// </summary>
        private const string Users = "Users1$gvSelUsers";

        private static WebApp Search(string user, string text, string type, string delimiter, string bank)
        {
            WebApp page = new WebApp(user);
            // The bank is sent twice, in the argument and as the posted cbBank selection, so the
            // two agree. The mode is always exact.
            return page.Post(Users, "CLoadSelectUsrs|" + text + "|" + type + "|" + delimiter + "|" + bank + "|exact", "cbBank", bank);
        }

        private static string[] Sheet(byte[] file)
        {
            ISheet sheet = WorkbookFactory.Create(new MemoryStream(file)).GetSheetAt(0);
            // LastRowNum is zero-based, hence the +1. Cells are read as strings, in row order.
            return Enumerable.Range(0, sheet.LastRowNum + 1).Select(i => string.Join("|", sheet.GetRow(i).Cells.Select(c => c.StringCellValue))).ToArray();
        }

        [Fact]
        public void OpenPageFillsBankListGuidAndCardOfTheSignedInUser()
        {
            WebApp page = new WebApp("ivanov");

            Assert.Equal("CP=\"IDC DSP COR ADM DEVi TAIi PSA PSD IVAi IVDi CONi HIS OUR IND CNT\"", page.Response.Headers.GetValues("p3p").Single());
            // The options must appear in this order, and main must be selected on first load.
            Assert.Matches("<select id=\"cbBank\" name=\"cbBank\">\\s*<option value=\"main\" selected=\"selected\">\\s*Центральный аппарат\\s*</option><option value=\"brarotia\">\\s*Центральный аппарат, пользователи BRAROTIA\\s*</option><option value=\"region\">\\s*Региональный банк\\s*</option>\\s*</select>", page.Html);
            // A lowercase GUID shape: 8 hex digits followed by 27 more characters, 36 in all.
            Assert.Matches("name=\"hdnGuidPage\" value=\"[0-9a-f]{8}-[0-9a-f-]{27}\"", page.Html);
            foreach (string label in new[] { "lblCurUsr\">Иванов Иван Иванович<", "lblAccount\">ivanov<", "lblTabN\">1001<", "lblDep\">ОИТ<", "lblMail\">ivanov@example.local<",
                "lblPhone\">100-01<", "lblPosition\">Начальник отдела<", "lblSector\">Сектор ИТ<", "lblPodr\">Отдел информационных технологий<", "lblAddress\">Москва" })
                Assert.Contains(label, page.Html);
        }

        [Fact]
        public void AccessRulesOfTheSettings()
        {
            Assert.Contains("id=\"btnSelUserAndGroups\"", new WebApp("ivanov").Html);
            Assert.DoesNotContain("id=\"btnSelUserAndGroups\"", new WebApp("petrov").Html);

            // photo detail rows: by department (ivanov) or user list (smirnov), never in the central banks
            Assert.Contains("&#39;E0&#39;", Search("ivanov", "3001", "таб. №", ";", "region").Grid("Users1_gvSelUsers"));
            Assert.Contains("&#39;E0&#39;", Search("smirnov", "3001", "таб. №", ";", "region").Grid("Users1_gvSelUsers"));
            // petrov, searching the same tab number in the same bank, gets no such row.
            Assert.DoesNotContain("&#39;E0&#39;", Search("petrov", "3001", "таб. №", ";", "region").Grid("Users1_gvSelUsers"));
            // ivanov gets none in the main or brarotia bank either.
            Assert.DoesNotContain("&#39;E0&#39;", Search("ivanov", "1001", "таб. №", ";", "main").Grid("Users1_gvSelUsers"));
            Assert.DoesNotContain("&#39;E0&#39;", Search("ivanov", "2001", "таб. №", ";", "brarotia").Grid("Users1_gvSelUsers"));

            // users without mail: by sector (ivanov) or user list (smirnov)
            Assert.Contains("color:black\">Сидорова Анна Павловна", Search("ivanov", "1004", "таб. №", ";", "main").Grid("Users1_gvSelUsers"));
            Assert.Contains("color:black\">Сидорова Анна Павловна", Search("smirnov", "1004", "таб. №", ";", "main").Grid("Users1_gvSelUsers"));
            // For petrov the row stays red and shows the tab number instead of the name.
            Assert.Contains("color:red\">1004", Search("petrov", "1004", "таб. №", ";", "main").Grid("Users1_gvSelUsers"));

            // the account column: for the users of ViewAccountsUsers (ivanov), and for all in the BRAROTIA bank
            Assert.Contains("<th>Учетная запись</th>", Search("ivanov", "1002", "таб. №", ";", "main").Grid("Users1_gvSelUsers"));
            // The account header shows for ivanov but not for petrov in main. In brarotia it shows
            // even for petrov.
            Assert.DoesNotContain("<th>Учетная запись</th>", Search("petrov", "1001", "таб. №", ";", "main").Grid("Users1_gvSelUsers"));
            Assert.Contains("<th>Учетная запись</th>", Search("petrov", "2001", "таб. №", ";", "brarotia").Grid("Users1_gvSelUsers"));
        }

        [Fact]
        public void ExpandedUserShowsHisStaffRecordAndTheResultStays()
        {
            // After the search, "E1" is posted to the same grid, which the test name ties to
            // expanding a found user.
            WebApp page = Search("ivanov", "3001\n3002", "таб. №", @"\n", "region").Post(Users, "E1");

            // Grid matches by prefix, so this finds the first table whose id begins with the
            // grid's id plus "_ctl", a table nested inside the users grid.
            string grid = page.Grid("Users1_gvSelUsers_ctl");
            Assert.Contains("<td>Орлов Олег Игоревич</td><td>3002</td><td>Кассир</td><td><img src=\"data:image/png;base64,iVBORw0KGgo", grid);
            // The outer result, including volkova, is still on the page after that postback.
            Assert.Contains("color:black\">volkova", page.Html);
        }

        [Fact]
        public void GroupsOfTheSignedInOrPickedUserAndTheirExport()
        {
            // An empty middle field loads the signed-in user's groups. Domain Users, which
            // GroupTable does list, is expected to be left out of this grid.
            WebApp page = new WebApp("ivanov").Post("Groups1$gvGroups", "CLoadGroups;;main");
            Assert.Contains("<td>acsFinance$-R</td><td>Чтение</td><td>Финансовые документы, чтение</td>", page.Grid("Groups1_gvGroups"));
            Assert.Contains("<td>acsHR$-C</td><td>Изменение</td>", page.Grid("Groups1_gvGroups"));
            Assert.DoesNotContain("Domain Users", page.Grid("Groups1_gvGroups"));

            // With 0 in the middle field, the groups are those of the found user petrov. The
            // export is then a button post with an empty event target, sending the button's name
            // and value the way a submit click does.
            page = Search("ivanov", "petrov", "уч. запись", ";", "main").Post("Groups1$gvGroups", "CLoadGroups;0;main").Post("", "", "Groups1$btnExcel", "Экспорт");
            Assert.Equal("petrov.xlsx", page.Response.Content.Headers.ContentDisposition.FileName);
            Assert.Equal(new[] { "Группа|Доступ|Описание", "acsHR$-R|Чтение|Кадровые документы, чтение" }, Sheet(page.Download()));
        }

        [Fact]
        public void FoundUsersExportToXlsx()
        {
            WebApp page = Search("ivanov", "ivanov;nobody", "уч. запись", ";", "main").Post("", "", "Users1$btnUserExport", "Экспорт");

            Assert.Equal("usersInfo.xlsx", page.Response.Content.Headers.ContentDisposition.FileName);
            string[] rows = Sheet(page.Download());
            Assert.StartsWith("ФИО|Учетная запись|Таб. №", rows[0]);
            Assert.StartsWith("Иванов Иван Иванович|ivanov|1001|ОИТ", rows[1]);
            // The not-found row keeps only its account, with empty name and tab number.
            Assert.StartsWith("|nobody||", rows[2]);
        }

        [Fact]
        public void UsersAndTheirGroupsInThePopupAndTheirExport()
        {
            // Setting the popup's "v" field to 1 is expected to make the popup render visible, as
            // the next check asserts.
            WebApp page = new WebApp("ivanov").Post("UsersAndGroups$gvUsersAndGroups", "CgvUsersAndGroupsUpdate|ivanov;petrov|уч. запись|;|main|exact",
                "UsersAndGroups$popupUsersAndGroups$v", "1");
            Assert.Contains("id=\"UsersAndGroups_popupUsersAndGroups\" style=\"display:block", page.Html);
            Assert.Contains("<td>Петров Петр Петрович</td><td>petrov</td><td>1002</td><td>ОК</td><td>acsHR$-R</td>", page.Grid("UsersAndGroups_gvUsersAndGroups"));

            page.Post("", "", "UsersAndGroups$btnExportUandG", "Экспорт");
            Assert.Equal("Users_And_Groups.xls", page.Response.Content.Headers.ContentDisposition.FileName);
            // Five rows: the header plus the four user and group pairs for ivanov and petrov.
            Assert.Equal(5, Sheet(page.Download()).Length);
        }
    }
}
