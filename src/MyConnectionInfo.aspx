<%@ Page Language="C#" Inherits="MyConnectionInfo" %>
<%@ Register TagPrefix="uc" TagName="PopupHeader" Src="~/UserControls/PopupHeader.ascx" %>
<%@ Register TagPrefix="uc" TagName="ReportGrid" Src="~/FTReportGridUC.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>My Connection Info</title>
    <% if (IsMobileRequest || IsTabletRequest) { %><meta name="viewport" content="width=device-width, initial-scale=1" /><% } %>
    <%= strCSS %>
</head>
<body>
    <form id="frmMyConnectionInfo" runat="server">
        <uc:PopupHeader ID="PopupHeader1" runat="server" />
        <uc:ReportGrid ID="FTReportGridUC1" runat="server" />
    </form>
</body>
</html>
