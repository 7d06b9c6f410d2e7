<%@ Control Language="C#" Inherits="FTReportGridUC" %>
<asp:GridView ID="ReportGrid" runat="server" AllowPaging="true" PageSize="10" CssClass="Grid"
    OnPageIndexChanging="ReportGrid_PageIndexChanging" OnRowDataBound="ReportGrid_RowDataBound" />
<asp:ImageButton ID="btnExport" runat="server" ImageUrl="~/CSS/excel.png" AlternateText="Export to Excel" OnClick="btnExport_Click" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:Button ID="btnEmail" runat="server" Text="E-mail" OnClick="btnEmail_Click" />
