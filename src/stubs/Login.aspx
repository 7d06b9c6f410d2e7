<%-- Stand-in for the sign-in service, which is not part of this application: puts the user named by
     UserId, GroupId and TradingLogin (1 when signed in through the trading login) into the session. --%>
<%@ Page Language="C#" %>
<script runat="server">
    void Page_Load(object sender, EventArgs e)
    {
        LORVETRO.User user = new LORVETRO.User();
        user.UserId = Request["UserId"];
        user.GroupId = Request["GroupId"];
        user.LoginThroughOdin = Request["TradingLogin"] == "1";
        user.UserInfo.OMConString = ConfigurationManager.ConnectionStrings["OM"].ConnectionString;
        Session["LoggedinUser"] = user;
        Response.Redirect("~/MyConnectionInfo.aspx");
    }
</script>
