/*
 * Calls the library classes directly with the arguments the pages pass, then compares the
 * resulting rows column by column. Most tests build a UsersTable from a search text, field
 * constant, delimiter, bank value, match mode and a trailing flag. Other tests feed LoadGroups
 * output into GroupTable, join users and groups into a UsersGroupsTable, read a staff card, and
 * query the staff database through ShtatCSOTable. The only state the tests share is the two bank
 * values read from settings; ShtatCSOTable also needs DataDirectory set first.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using ShtatCSO;
using ShtatInfoDll.Helpers;
using ShtatInfoDll.Structures;
using ShtatInfoDll.Tables;
using Xunit;

namespace ShtatInfo.Tests
{
    // Through ShtatInfoDll and ShtatCSO as the pages call them, against the directory and database
    // stand-ins that start.sh starts, with the settings of Web.config.
    public class LibraryTests
    {
        /// <summary>
        /// Both values are read once, when the class is first used, and passed to the library calls
        /// as the bank argument. A missing key would give null, and that null would be passed on
        /// unchanged.
        /// </summary>
        private static readonly string Main = ConfigurationManager.AppSettings["ListItem1Value"];
        private static readonly string Region = ConfigurationManager.AppSettings["ListItem3Value"];

        /// <summary>
        /// Keeps only the rows whose Color is "black", in table order, so that not-found entries
        /// (which are red, as the next test shows) drop out of the comparisons.
        /// </summary>
        private static List<string> Accounts(UsersTable table)
        {
            return table.Rows.Cast<DataRow>().Where(r => (string)r["Color"] == "black").Select(r => (string)r["Account"]).ToList();
        }

        [Fact]
        public void SearchOfTwoItemsGivesARedRowForTheOneNotFound()
        {
            // The text is split on ";" into two entries, and one row is expected per entry in
            // input order: ivanov is found and nobody is not.
            UsersTable table = new UsersTable("ivanov;nobody", ActiveDirectoryHelper.c_account, ";", Main, "startWith", true);

            Assert.Equal(2, table.Rows.Count);
            // A found user gets Color black and Display block, while the missing entry keeps only
            // its text in Account and gets red and none.
            Assert.Equal(new object[] { "Иванов Иван Иванович", "1001", "Сектор ИТ", "black", "block" },
                new[] { "Name", "TabNum", "Sector", "Color", "Display" }.Select(c => table.Rows[0][c]));
            Assert.Equal(new object[] { "nobody", "red", "none" }, new[] { "Account", "Color", "Display" }.Select(c => table.Rows[1][c]));
        }

        [Fact]
        public void SearchModesAndFieldsPickTheirFilter()
        {
            // "vano" matches ivanov under contain, but "ivan" under exact matches nothing, so
            // exact compares the whole value.
            Assert.Equal(new[] { "ivanov" }, Accounts(new UsersTable("vano", ActiveDirectoryHelper.c_account, ";", Main, "contain", true)));
            Assert.Empty(Accounts(new UsersTable("ivan", ActiveDirectoryHelper.c_account, ";", Main, "exact", true)));
            Assert.Equal(new[] { "petrov", "smirnov" }, Accounts(new UsersTable("Сектор кадров", ActiveDirectoryHelper.c_sector, ";", Main, "exact", true)));
            Assert.Equal(new[] { "ivanov", "sidorova" }, Accounts(new UsersTable("информационных", ActiveDirectoryHelper.c_company, ";", Main, "contain", true)));
            Assert.Equal(new[] { "smirnov" }, Accounts(new UsersTable("Главный", ActiveDirectoryHelper.c_position, ";", Main, "startWith", true)));
            Assert.Equal(new[] { "petrov" }, Accounts(new UsersTable("Петров", ActiveDirectoryHelper.c_name, ";", Main, "startWith", true)));
            Assert.Equal(new[] { "ivanov", "sidorova" }, Accounts(new UsersTable("ОИТ", ActiveDirectoryHelper.c_department, ";", Main, "exact", true)));
        }

        [Fact]
        public void UsersWithoutMailAreHiddenUnlessAllowedOrInTheRegionalBank()
        {
            // sidorova (tab number 1004) is expected to be hidden when the last argument is false
            // and listed when it is true. In the Region bank, volkova and orlov appear even with
            // false. Here the delimiter is the two characters backslash and n while the text holds
            // a real newline, yet both numbers are expected to be found.
            Assert.Empty(Accounts(new UsersTable("1004", ActiveDirectoryHelper.c_tabnum, ";", Main, "exact", false)));
            Assert.Equal(new[] { "sidorova" }, Accounts(new UsersTable("1004", ActiveDirectoryHelper.c_tabnum, ";", Main, "exact", true)));
            Assert.Equal(new[] { "volkova", "orlov" }, Accounts(new UsersTable("3001\n3002", ActiveDirectoryHelper.c_tabnum, @"\n", Region, "exact", false)));
        }

        [Fact]
        public void SearchByGroupGivesItsMembers()
        {
            UsersTable table = new UsersTable("acsFinance$-R", ActiveDirectoryHelper.c_group_name, ";", Main, "startWith", true);
            Assert.Equal(new[] { "ivanov", "smirnov", "sidorova" }, Accounts(table));

            // With the flag false, the same group loses sidorova, which matches her being hidden
            // in the test above.
            UsersTable withMail = new UsersTable("acsFinance$-R", ActiveDirectoryHelper.c_group_name, ";", Main, "startWith", false);
            Assert.Equal(new[] { "ivanov", "smirnov" }, Accounts(withMail));
        }

        [Fact]
        public void GroupsOfAUserCarryAccessAndDescription()
        {
            List<string> groups = new ActiveDirectoryHelper(true).LoadGroups("ivanov", Main);
            GroupTable table = new GroupTable(groups, Main);

            // GroupTable adds Access and Description to each name. Domain Users has an empty
            // Access and still gets a row here.
            Assert.Equal(new[] { "acsFinance$-R|Чтение|Финансовые документы, чтение", "acsHR$-C|Изменение|Кадровые документы, изменение", "Domain Users||Все пользователи домена" },
                table.Rows.Cast<DataRow>().Select(r => r["GroupName"] + "|" + r["Access"] + "|" + r["Description"]));
        }

        [Fact]
        public void UsersAndGroupsHaveARowPerUserAndGroup()
        {
            // as UsersAndGroups.gvUsersAndGroups_CustomCallback joins them
            UsersTable users = new UsersTable("ivanov;petrov", ActiveDirectoryHelper.c_account, ";", Main, "exact", true);
            // The nested loops give one row per user and group pair: ivanov's three groups plus
            // petrov's one make four rows, so row 3 belongs to petrov.
            UsersGroupsTable table = new UsersGroupsTable();
            foreach (DataRow user in users.Rows)
            {
                foreach (DataRow group in new GroupTable(new ActiveDirectoryHelper(true).LoadGroups(user["Account"].ToString(), Main), Main).Rows)
                    table.AddRow(user, group);
            }

            Assert.Equal(new[] { "ivanov acsFinance$-R", "ivanov acsHR$-C", "ivanov Domain Users", "petrov acsHR$-R" },
                table.Rows.Cast<DataRow>().Select(r => r["Account"] + " " + r["GroupName"]));
            Assert.Equal("Кадровые документы, чтение", table.Rows[3]["Description"]);
        }

        [Fact]
        public void CardOfTheSignedInUser()
        {
            // The card is read with the exact mode; an unknown account gives null instead of an
            // exception.
            GoodStructure card = new ActiveDirectoryHelper(true).getDataForCurrentUser("petrov", Main, "exact");

            Assert.Equal(new[] { "Петров Петр Петрович", "petrov", "1002", "ОК", "petrov@example.local", "100-02", "Специалист", "Сектор кадров", "Отдел кадров" },
                new[] { card.DisplayName, card.SamAccountName, card.EmployeeId, card.Description, card.EmailAddress, card.Phone, card.Position, card.Sector, card.Company });
            // Address is checked only at its start and end.
            Assert.StartsWith("Москва", card.Address);
            Assert.EndsWith("кабинет: 205", card.Address);
            Assert.Null(new ActiveDirectoryHelper(true).getDataForCurrentUser("nobody", Main, "exact"));
        }

        [Fact]
        public void StaffRecordWithPhotoByTabNumber()
        {
            // DataDirectory points at the site's App_Data before the table is built, so a
            // connection string that refers to it resolves there when the tests run.
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(WebApp.Root, "ShtatInfo", "App_Data"));
            ShtatCSOTable table = new ShtatCSOTable(ConfigurationManager.AppSettings["PhotoQuery"], ConfigurationManager.AppSettings["DBConnect"], "3001");

            DataRow row = Assert.Single(table.Rows.Cast<DataRow>());
            Assert.Equal(new object[] { "21", "Операционный отдел", "Волкова Елена Сергеевна", "3001", "Операционист" },
                new[] { "depart_code", "depart_name", "fio", "tabnum", "name_casta" }.Select(c => row[c]));
            // The photo column fl is expected to hold a PNG file, so only its first four signature
            // bytes are compared.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, ((byte[])row["fl"]).Take(4));
            // An unknown tab number gives an empty table, but a query against a missing table is
            // expected to raise DataException.
            Assert.Empty(new ShtatCSOTable(ConfigurationManager.AppSettings["PhotoQuery"], ConfigurationManager.AppSettings["DBConnect"], "9999").Rows);
            Assert.Throws<DataException>(() => new ShtatCSOTable("select fio from nowhere where tabnum = :tabNum", ConfigurationManager.AppSettings["DBConnect"], "3001"));
        }

        [Fact]
        public void IsAccessWhenTheValueIsAnEntryOfTheList()
        {
            // Entries are trimmed, so " Сектор ИТ" matches. A prefix of an entry does not match,
            // and an empty value or a null list is refused.
            Assert.True(Security.Security.IsAccess("Сектор ИТ", "Сектор кадров; Сектор ИТ"));
            Assert.False(Security.Security.IsAccess("Сектор", "Сектор кадров;Сектор ИТ"));
            Assert.False(Security.Security.IsAccess("", "Сектор ИТ;;"));
            Assert.False(Security.Security.IsAccess("IVANOV", null));
        }
    }
}
