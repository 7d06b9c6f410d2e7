/*
 * Shows the signed-in user's connection history in a shared report grid and lets the user page
 * through it, export it or email it. Page_Load attaches this page's handlers to the grid's events
 * and binds the data on the first request. Every handler gets its rows from BindMyConnectionInfo,
 * which queries with the session user's connection string, user id and group id. Export and email
 * turn off paging so the whole table renders to HTML, then turn it back on.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Web.UI;
using LORVETRO;
using LORVETRO.TradingBL;
using LORVETRO.GenericBL;

public class MyConnectionInfo : LORVETRO.BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected UserControls_PopupHeader PopupHeader1;
    protected FTReportGridUC FTReportGridUC1;
    protected HtmlForm frmMyConnectionInfo;
    /// <summary>
    /// Filled in Page_Load with the grid's CSS include, for use by the page markup.
    /// </summary>
    protected string strCSS = string.Empty;
    /// <summary>
    /// Cached by BindMyConnectionInfo so the session user is read once per page instance.
    /// </summary>
    private User objUser;
    protected bool IsMobileRequest = false;
    protected bool IsTabletRequest = false;
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // With no logged-in user nothing is wired or bound, so the grid stays empty.
            if (SessionManager.GetLoggedinUser != null)
            {
                // The handlers are attached on every request, postbacks included, because grid
                // events raised on a postback fire after Page_Load and need these subscriptions to
                // reach this page.
                FTReportGridUC1.gvPageEvent += new EventHandler<GridViewPageEventArgs>(FTReportGridUC1_gvPageEvent);
                FTReportGridUC1.gvRowEvent += new EventHandler<GridViewRowEventArgs>(FTReportGridUC1_gvRowEvent);
                FTReportGridUC1.gvExportEvent += new EventHandler<ImageClickEventArgs>(FTReportGridUC1_gvExportEvent);
                FTReportGridUC1.gvEmailEvent += new EventHandler<EventArgs>(FTReportGridUC1_gvEmailEvent);
                IsMobileRequest = Utility.IsMobileDevice();
                IsTabletRequest = Utility.IsTabletDevice();
                strCSS = Utility.IncludeCSS("Grid");
                if (!Page.IsPostBack)
                {
                    
                    // Users whose LoginThroughOdin flag is false are sent to the connection log
                    // page instead of this report.
                    if(!SessionManager.GetLoggedinUser.LoginThroughOdin)
                    {
                          Server.Transfer("~/UserInfo/frmUserConnectionLog.aspx", true);
                    }
                        FTReportGridUC1.BindReportGrid(BindMyConnectionInfo());
                    
                }

            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MyConnectionInfo.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    /// <summary>
    /// Returns null if the query throws, after setting the grid's empty-data message to the CONI1
    /// text, so callers bind a null source and that message shows.
    /// </summary>
    private DataTable BindMyConnectionInfo()
    {
        DataTable dtMyConnectionInfo = null;
        try
        {
            if (objUser == null)
            {
                objUser = SessionManager.GetLoggedinUser;
            }
            dtMyConnectionInfo = Reports.GetMyConnectionInfo(objUser.UserInfo.OMConString, objUser.UserId, objUser.GroupId);

        }
        catch (Exception ex)
        {
            FTReportGridUC1.EmptyDataText = MsgManager.GetMsgCodeValue("CONI1");
            ErrorLog.WriteLog("MyConnectionInfo.aspx", "BindMyConnectionInfo", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
        return dtMyConnectionInfo;
    }
    private void FTReportGridUC1_gvPageEvent(object sender, GridViewPageEventArgs e)
    {
        try
        {
            // Re-queries rather than caching, so each page change shows current data.
            FTReportGridUC1.ReportGridPageChange(BindMyConnectionInfo(), e.NewPageIndex);
        }
        catch (Exception ex)
        {
            FTReportGridUC1.EmptyDataText = MsgManager.GetMsgCodeValue("CONI1");
            ErrorLog.WriteLog("MyConnectionInfo.aspx", "FTReportGridUC1_gvPageEvent", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    private void FTReportGridUC1_gvRowEvent(object sender, GridViewRowEventArgs e)
    {
        try
        {
            // Only data rows have their second column trimmed, by dropping its last four
            // characters.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                //Format the date OffLoginTime by removing AM and PM
                string offStr = e.Row.Cells[1].Text.Trim();
                // A cell shorter than four characters makes Substring throw, and the catch below
                // only logs, so that row keeps its text.
                e.Row.Cells[1].Text = offStr.Substring(0, offStr.Length - 4);
            }
            if(e.Row.RowType == DataControlRowType.Header)
            {
                // Header cells are translated from their bound names to culture-specific labels.
                for (int i = 0; i < e.Row.Cells.Count; i++)
                {
                    e.Row.Cells[i].Text = ResourceManager.GetCultureSpecificNames(e.Row.Cells[i].Text);

                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MyConnectionInfo.aspx", "FTReportGridUC1_gvRowEvent", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    private void FTReportGridUC1_gvExportEvent(object sender, ImageClickEventArgs e)
    {
        try
        {
            // Paging is turned off and a border is added so the rendered HTML holds every row in a
            // bordered table.
            FTReportGridUC1.GridPaging = false;
            FTReportGridUC1.BorderWidth = 1;
            DataTable dt = BindMyConnectionInfo();
            FTReportGridUC1.BindReportGrid(dt);
            StringWriter sw = new StringWriter();
            HtmlTextWriter htmlWriter = new HtmlTextWriter(sw);
            FTReportGridUC1.ReportGrid.RenderControl(htmlWriter);
            // Paging is turned back on before the export call. The border width is left at 1.
            FTReportGridUC1.GridPaging = true;
            FTReportGridUC1.ExportReportGrid(sw,dt, "MyConnectionInfo");
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MyConnectionInfo.aspx", "FTReportGridUC1_gvExportEvent", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    /// <summary>
    /// Left empty so rendering the grid outside the server form during export and email does not
    /// throw the usual ASP.NET check exception.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }
    private void FTReportGridUC1_gvEmailEvent(object sender, EventArgs e)
    {
        try
        {
            // Same steps as export but without the border width, and the rendered HTML is sent by
            // email under a fixed subject.
            FTReportGridUC1.GridPaging = false;
            DataTable dt = BindMyConnectionInfo();
            FTReportGridUC1.BindReportGrid(dt);
            StringWriter sw = new StringWriter();
            HtmlTextWriter htmlWriter = new HtmlTextWriter(sw);
            FTReportGridUC1.ReportGrid.RenderControl(htmlWriter);
            FTReportGridUC1.GridPaging = true;
            FTReportGridUC1.EmailSubject = "My Connection Info";
            FTReportGridUC1.EmailReportGrid(sw, dt);
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("MyConnectionInfo.aspx", "FTReportGridUC1_gvEmailEvent", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
}
