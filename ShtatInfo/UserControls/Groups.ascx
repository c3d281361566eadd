<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Groups.ascx.cs" Inherits="ShtatInfo.UserControls.Groups" %>
<h3>Группы доступа</h3>
<dx:ASPxButton ID="btnExcel" runat="server" Text="Экспорт групп в Excel" OnClick="btnExcel_Click" />
<dx:ASPxGridViewExporter ID="gvGroupsExport" runat="server" GridViewID="gvGroups" />
<dx:ASPxGridView ID="gvGroups" runat="server" ClientInstanceName="gvGroups" KeyFieldName="Id" OnCustomCallback="gvGroups_CustomCallback">
    <Columns>
        <dx:GridViewDataTextColumn FieldName="GroupName" Caption="Группа" />
        <dx:GridViewDataTextColumn FieldName="Access" Caption="Доступ" />
        <dx:GridViewDataTextColumn FieldName="Description" Caption="Описание" />
    </Columns>
</dx:ASPxGridView>
