<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ShtatBySch.ascx.cs" Inherits="ShtatInfo.UserControls.ShtatBySch" %>
<dx:ASPxGridView ID="gvShtatBySch" runat="server" KeyFieldName="Id" OnBeforePerformDataSelect="gvShtatBySch_BeforePerformDataSelect">
    <Columns>
        <dx:GridViewDataTextColumn FieldName="depart_code" Caption="Код подр." />
        <dx:GridViewDataTextColumn FieldName="depart_name" Caption="Подразделение" />
        <dx:GridViewDataTextColumn FieldName="fio" Caption="ФИО" />
        <dx:GridViewDataTextColumn FieldName="tabnum" Caption="Таб. №" />
        <dx:GridViewDataTextColumn FieldName="name_casta" Caption="Должность" />
        <dx:GridViewDataBinaryImageColumn FieldName="fl" Caption="Фото" />
    </Columns>
</dx:ASPxGridView>
