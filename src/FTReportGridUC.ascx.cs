/*
 * Wraps a GridView so a hosting page can supply the data and handle the grid's events. The page
 * binds rows through BindReportGrid or ReportGridPageChange. The control's own grid and button
 * handlers raise the public events, so paging, row formatting, export and email are decided by the
 * page. For export or email, the page writes the rendered markup into a StringWriter.
 * ExportReportGrid then sends it as an Excel download, and EmailReportGrid mails it as HTML to the
 * address in txtEmail.
 */
using System;
using System.Data;
using System.IO;
using System.Net.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;

public class FTReportGridUC : UserControl
{
    public GridView ReportGrid;
    protected TextBox txtEmail;
    public string EmailSubject;
    public event EventHandler<GridViewPageEventArgs> gvPageEvent;
    public event EventHandler<GridViewRowEventArgs> gvRowEvent;
    public event EventHandler<ImageClickEventArgs> gvExportEvent;
    public event EventHandler<EventArgs> gvEmailEvent;
    public string EmptyDataText { set { ReportGrid.EmptyDataText = value; } }
    public bool GridPaging { set { ReportGrid.AllowPaging = value; } }
    public Unit BorderWidth { set { ReportGrid.BorderWidth = value; } }
    public void BindReportGrid(DataTable dt)
    {
        // Mono's GridView renders nothing, not even EmptyDataText, for a null DataSource.
        ReportGrid.DataSource = dt ?? new DataTable();
        ReportGrid.DataBind();
    }
    public void ReportGridPageChange(DataTable dt, int pageIndex)
    {
        // The page index is set before binding so DataBind renders the requested page. For
        // example, pageIndex 2 shows the third page.
        ReportGrid.PageIndex = pageIndex;
        BindReportGrid(dt);
    }
    public void ExportReportGrid(StringWriter sw, DataTable dt, string fileName)
    {
        Response.Clear();
        Response.ContentType = "application/vnd.ms-excel";
        // The name gets ".xls" appended, so "Report" downloads as Report.xls.
        Response.AddHeader("Content-Disposition", "attachment; filename=" + fileName + ".xls");
        Response.Write(sw.ToString());
        // Not Response.End(): the page's catch block may keep Mono from rethrowing its abort.
        Response.Flush();
        // SuppressContent keeps the page's own markup from following the exported content.
        // CompleteRequest skips the remaining pipeline events.
        Response.SuppressContent = true;
        Context.ApplicationInstance.CompleteRequest();
    }
    public void EmailReportGrid(StringWriter sw, DataTable dt)
    {
        MailMessage mail = new MailMessage();
        // An empty or malformed address makes Add throw before any mail is built or sent.
        mail.To.Add(txtEmail.Text);
        mail.Subject = EmailSubject;
        mail.Body = sw.ToString();
        mail.IsBodyHtml = true;
        // With no arguments, SmtpClient takes its host and port from the application's mail
        // settings.
        new SmtpClient().Send(mail);
    }
    protected void ReportGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // With no subscriber the event is dropped, so the page must subscribe for paging to take
        // effect.
        if (gvPageEvent != null) gvPageEvent(sender, e);
    }
    protected void ReportGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (gvRowEvent != null) gvRowEvent(sender, e);
    }
    protected void btnExport_Click(object sender, ImageClickEventArgs e)
    {
        if (gvExportEvent != null) gvExportEvent(sender, e);
    }
    protected void btnEmail_Click(object sender, EventArgs e)
    {
        if (gvEmailEvent != null) gvEmailEvent(sender, e);
    }
}
