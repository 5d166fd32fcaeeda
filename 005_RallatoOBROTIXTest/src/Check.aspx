<%@ Page Language="C#" %>
<%@ Register TagPrefix="dt" Namespace="DALLETEC.component" Assembly="DALLETEC" %>
<script runat="server">
    void Page_Init(object sender, EventArgs e)
    {
        if (Request.QueryString["alert"] != null) Check.ShowWay = DALLETEC.component.eShowWay.Alert;
        if (Request.QueryString["one"] != null) Check.ShowStyle = DALLETEC.component.eShowStyle.One;
        if (Request.QueryString["tip"] != null) Name.Attributes.Remove("tip");
    }
    void Go_Click(object sender, EventArgs e) { Result.Text = IsValid ? "valid" : "invalid"; }
</script>
<html><body><form id="CheckForm" runat="server">
<asp:TextBox ID="Name" runat="server" usage="notempty" tip="Name is needed" />
<asp:TextBox ID="Mail" runat="server" usage="^email" />
<asp:TextBox ID="Code" runat="server" exp="^\d{3}$" tip="Three digits" />
<asp:TextBox ID="Color" runat="server" usage="color" />
<asp:TextBox ID="Ip" runat="server" usage="ip4" />
<asp:ListBox ID="Size" runat="server" SelectionMode="Multiple" usage="notempty" tip="Choose a size">
    <asp:ListItem>S</asp:ListItem><asp:ListItem>M</asp:ListItem>
</asp:ListBox>
<asp:TextBox ID="Site" runat="server" usage="^url" />
<asp:Button ID="Go" runat="server" Text="Go" OnClick="Go_Click" />
<asp:Button ID="GoG" runat="server" Text="Go" ValidationGroup="G" OnClick="Go_Click" />
<dt:checkform ID="Check" runat="server" ShowWay="Span" ShowStyle="All" />
<asp:Label ID="Result" runat="server" />
</form></body></html>
