<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="ShtatInfo.Default" %>
<%@ Register Src="UserControls/Users.ascx" TagPrefix="uc" TagName="Users" %>
<%@ Register Src="UserControls/Groups.ascx" TagPrefix="uc" TagName="Groups" %>
<%@ Register Src="UserControls/UsersAndGroups.ascx" TagPrefix="uc" TagName="UsersAndGroups" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>ShtatInfo</title>
    <script type="text/javascript">
        function searchArgs() {
            return mUserInput.GetText() + '|' + cbSearchType.GetValue() + '|' + cbDelimeters.GetValue() + '|' + cbBank.GetValue() + '|' + cbExcat.GetValue();
        }
        function searchUsers() {
            popEditLoadingPanel.Show();
            gvSelUsers.PerformCallback('LoadSelectUsrs|' + searchArgs());
        }
        function loadGroups(rowKey) {
            popEditLoadingPanel.Show();
            gvGroups.PerformCallback('LoadGroups;' + rowKey + ';' + cbBank.GetValue());
        }
        function searchUsersAndGroups() {
            popEditLoadingPanel.Show();
            gvUsersAndGroups.PerformCallback('gvUsersAndGroupsUpdate|' + searchArgs());
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hdnGuidPage" runat="server" />
        <dx:ASPxLoadingPanel ID="popEditLoadingPanel" runat="server" ClientInstanceName="popEditLoadingPanel" Text="Загрузка..." />
        <table>
            <tr>
                <td valign="top">
                    <dx:ASPxMemo ID="mUserInput" runat="server" ClientInstanceName="mUserInput" Rows="6" Columns="40" />
                </td>
                <td valign="top">
                    Искать по:
                    <dx:ASPxComboBox ID="cbSearchType" runat="server" ClientInstanceName="cbSearchType" SelectedIndex="0">
                        <Items>
                            <dx:ListEditItem Text="уч. запись" Value="уч. запись" />
                            <dx:ListEditItem Text="имя" Value="имя" />
                            <dx:ListEditItem Text="таб. №" Value="таб. №" />
                            <dx:ListEditItem Text="подр. (абр.)" Value="подр. (абр.)" />
                            <dx:ListEditItem Text="должность" Value="должность" />
                            <dx:ListEditItem Text="сектор" Value="сектор" />
                            <dx:ListEditItem Text="подразделение" Value="подразделение" />
                            <dx:ListEditItem Text="группа" Value="группа" />
                        </Items>
                    </dx:ASPxComboBox><br />
                    Объединение:
                    <dx:ASPxComboBox ID="cbBank" runat="server" ClientInstanceName="cbBank" /><br />
                    Совпадение:
                    <dx:ASPxComboBox ID="cbExcat" runat="server" ClientInstanceName="cbExcat" SelectedIndex="0">
                        <Items>
                            <dx:ListEditItem Text="начинается с" Value="startWith" />
                            <dx:ListEditItem Text="точно" Value="exact" />
                            <dx:ListEditItem Text="содержит" Value="contain" />
                        </Items>
                    </dx:ASPxComboBox><br />
                    Разделитель:
                    <dx:ASPxComboBox ID="cbDelimeters" runat="server" ClientInstanceName="cbDelimeters" SelectedIndex="0">
                        <Items>
                            <dx:ListEditItem Text="точка с запятой" Value=";" />
                            <dx:ListEditItem Text="новая строка" Value="\n" />
                        </Items>
                    </dx:ASPxComboBox><br />
                    <input type="button" value="Найти" onclick="searchUsers()" />
                    <input type="button" value="Мои группы" onclick="loadGroups('')" />
                    <input id="btnSelUserAndGroups" runat="server" type="button" value="Пользователи и группы" visible="false" onclick="popupUsersAndGroups.Show()" />
                </td>
                <td valign="top">
                    <table>
                        <tr><td><dx:ASPxLabel ID="ASPxLabel1" runat="server" Text="ФИО:" /></td><td><dx:ASPxLabel ID="lblCurUsr" runat="server" /></td></tr>
                        <tr><td><dx:ASPxLabel ID="ASPxLabel2" runat="server" Text="Учетная запись:" /></td><td><dx:ASPxLabel ID="lblAccount" runat="server" /></td></tr>
                        <tr><td><dx:ASPxLabel ID="ASPxLabel3" runat="server" Text="Таб. №:" /></td><td><dx:ASPxLabel ID="lblTabN" runat="server" /></td></tr>
                        <tr><td><dx:ASPxLabel ID="ASPxLabel4" runat="server" Text="Подразделение (абр.):" /></td><td><dx:ASPxLabel ID="lblDep" runat="server" /></td></tr>
                        <tr><td><dx:ASPxLabel ID="ASPxLabel5" runat="server" Text="E-mail:" /></td><td><dx:ASPxLabel ID="lblMail" runat="server" /></td></tr>
                        <tr><td><dx:ASPxLabel ID="ASPxLabel6" runat="server" Text="Телефон:" /></td><td><dx:ASPxLabel ID="lblPhone" runat="server" /></td></tr>
                        <tr><td><dx:ASPxLabel ID="ASPxLabel7" runat="server" Text="Должность:" /></td><td><dx:ASPxLabel ID="lblPosition" runat="server" /></td></tr>
                        <tr><td><dx:ASPxLabel ID="ASPxLabel8" runat="server" Text="Сектор:" /></td><td><dx:ASPxLabel ID="lblSector" runat="server" /></td></tr>
                        <tr><td><dx:ASPxLabel ID="ASPxLabel9" runat="server" Text="Подразделение:" /></td><td><dx:ASPxLabel ID="lblPodr" runat="server" /></td></tr>
                        <tr><td><dx:ASPxLabel ID="ASPxLabel10" runat="server" Text="Адрес:" /></td><td><dx:ASPxLabel ID="lblAddress" runat="server" /></td></tr>
                    </table>
                </td>
            </tr>
        </table>
        <uc:Users ID="Users1" runat="server" />
        <uc:Groups ID="Groups1" runat="server" />
        <uc:UsersAndGroups ID="UsersAndGroups" runat="server" />
    </form>
</body>
</html>
