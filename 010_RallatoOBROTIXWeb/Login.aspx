<%@ Page Language="C#" %>
<%@ Register TagPrefix="dt" Namespace="DALLETEC.component" Assembly="DALLETEC" %>
<%@ Import Namespace="Rallato.OBROTIX.BLL" %>
<script runat="server">
    void SignIn(object sender, EventArgs e)
    {
        if (!IsValid) return;
        try
        {
            Security.SetLogin(UserName.Text.Trim(), Password.Text);
            Result.Text = "Signed in as " + HttpUtility.HtmlEncode(Security.LoginUser);
        }
        catch (Exception ex)
        {
            Session.Clear();
            Result.Text = "Sign-in refused: " + HttpUtility.HtmlEncode(ex.Message);
        }
    }
</script>
<html>
<head><title>OBROTIX - Sign in</title></head>
<body>
<form id="LoginForm" runat="server">
    <p>User name <asp:TextBox ID="UserName" runat="server" usage="notempty" tip="Please input user name" /></p>
    <p>Password <asp:TextBox ID="Password" runat="server" TextMode="Password" usage="notempty" tip="Please input password" /></p>
    <p><asp:Button ID="SignInButton" runat="server" Text="Sign in" OnClick="SignIn" UseSubmitBehavior="false" /></p>
    <dt:checkform ID="Check" runat="server" ShowWay="Span" ShowStyle="All" />
    <p><asp:Label ID="Result" runat="server" /></p>
</form>
</body>
</html>
