<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UsersAndGroups.ascx.cs" Inherits="ShtatInfo.UserControls.UsersAndGroups" %>
<dx:ASPxPopupControl ID="popupUsersAndGroups" runat="server" ClientInstanceName="popupUsersAndGroups" HeaderText="Пользователи и их группы">
    <ContentCollection>
        <dx:PopupControlContentControl runat="server">
            <input type="button" value="Найти группы пользователей" onclick="searchUsersAndGroups()" />
            <dx:ASPxButton ID="btnExportUandG" runat="server" Text="Экспорт в Excel" OnClick="btnExportUandG_Click" />
            <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" GridViewID="gvUsersAndGroups" />
            <dx:ASPxGridView ID="gvUsersAndGroups" runat="server" ClientInstanceName="gvUsersAndGroups" KeyFieldName="Id" OnCustomCallback="gvUsersAndGroups_CustomCallback">
                <Columns>
                    <dx:GridViewDataTextColumn FieldName="Name" Caption="ФИО" />
                    <dx:GridViewDataTextColumn FieldName="Account" Caption="Учетная запись" />
                    <dx:GridViewDataTextColumn FieldName="TabNum" Caption="Таб. №" />
                    <dx:GridViewDataTextColumn FieldName="Department" Caption="Подр. (абр.)" />
                    <dx:GridViewDataTextColumn FieldName="GroupName" Caption="Группа" />
                    <dx:GridViewDataTextColumn FieldName="Access" Caption="Доступ" />
                    <dx:GridViewDataTextColumn FieldName="Description" Caption="Описание" />
                </Columns>
            </dx:ASPxGridView>
        </dx:PopupControlContentControl>
    </ContentCollection>
</dx:ASPxPopupControl>
