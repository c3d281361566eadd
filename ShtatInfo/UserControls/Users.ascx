<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Users.ascx.cs" Inherits="ShtatInfo.UserControls.Users" %>
<%@ Register Src="ShtatBySch.ascx" TagPrefix="uc" TagName="ShtatBySch" %>
<h3>Сотрудники</h3>
<dx:ASPxButton ID="btnUserExport" runat="server" Text="Экспорт в Excel" OnClick="btnUserExport_Click" />
<dx:ASPxGridViewExporter ID="exportUsers" runat="server" GridViewID="gvSelUsers" />
<dx:ASPxGridView ID="gvSelUsers" runat="server" ClientInstanceName="gvSelUsers" KeyFieldName="Id" OnCustomCallback="gvSelUsers_CustomCallback">
    <SettingsDetail ShowDetailRow="true" />
    <Columns>
        <dx:GridViewDataTextColumn FieldName="Name" Caption="ФИО">
            <DataItemTemplate><span style="color:<%# Eval("Color") %>"><%# Server.HtmlEncode(Eval("Name", "{0}")) %></span></DataItemTemplate>
        </dx:GridViewDataTextColumn>
        <dx:GridViewDataTextColumn FieldName="Account" Caption="Учетная запись">
            <DataItemTemplate><span style="color:<%# Eval("Color") %>"><%# Server.HtmlEncode(Eval("Account", "{0}")) %></span></DataItemTemplate>
        </dx:GridViewDataTextColumn>
        <dx:GridViewDataTextColumn FieldName="TabNum" Caption="Таб. №">
            <DataItemTemplate><span style="color:<%# Eval("Color") %>"><%# Server.HtmlEncode(Eval("TabNum", "{0}")) %></span></DataItemTemplate>
        </dx:GridViewDataTextColumn>
        <dx:GridViewDataTextColumn FieldName="Department" Caption="Подр. (абр.)">
            <DataItemTemplate><span style="color:<%# Eval("Color") %>"><%# Server.HtmlEncode(Eval("Department", "{0}")) %></span></DataItemTemplate>
        </dx:GridViewDataTextColumn>
        <dx:GridViewDataTextColumn FieldName="Position" Caption="Должность">
            <DataItemTemplate><span style="color:<%# Eval("Color") %>"><%# Server.HtmlEncode(Eval("Position", "{0}")) %></span></DataItemTemplate>
        </dx:GridViewDataTextColumn>
        <dx:GridViewDataTextColumn FieldName="Sector" Caption="Сектор">
            <DataItemTemplate><span style="color:<%# Eval("Color") %>"><%# Server.HtmlEncode(Eval("Sector", "{0}")) %></span></DataItemTemplate>
        </dx:GridViewDataTextColumn>
        <dx:GridViewDataTextColumn FieldName="Company" Caption="Подразделение">
            <DataItemTemplate><span style="color:<%# Eval("Color") %>"><%# Server.HtmlEncode(Eval("Company", "{0}")) %></span></DataItemTemplate>
        </dx:GridViewDataTextColumn>
        <dx:GridViewDataTextColumn FieldName="EMail" Caption="E-mail" />
        <dx:GridViewDataTextColumn FieldName="Phone" Caption="Телефон" />
        <dx:GridViewDataTextColumn FieldName="Address" Caption="Адрес" />
        <dx:GridViewDataTextColumn Caption="Группы">
            <DataItemTemplate><a href="javascript:loadGroups('<%# Eval("Id") %>')" style="display:<%# Eval("Display") %>">группы</a></DataItemTemplate>
        </dx:GridViewDataTextColumn>
    </Columns>
    <Templates>
        <DetailRow>
            <uc:ShtatBySch ID="ShtatBySch1" runat="server" />
        </DetailRow>
    </Templates>
</dx:ASPxGridView>
