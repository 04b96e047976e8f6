<%@ Page Language="C#" AutoEventWireup="true" CodeFile="donator_reg2.aspx.cs" Inherits="donator_reg2" %>
<html>
<head runat="server">
<title>Donor Registration</title>
<script type="text/javascript">
function donator() {
    var boxes = document.querySelectorAll("input[type=text], input[type=password]");
    for (var i = 0; i < boxes.length; i++) {
        if (boxes[i].value.trim() == "") {
            alert("Please fill in every field.");
            boxes[i].focus();
            return false;
        }
    }
    return true;
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Wizard ID="Wizard1" runat="server" DisplaySideBar="false"><WizardSteps>
<asp:WizardStep runat="server" StepType="Complete">
<h2>Donor Registration</h2>
<asp:Label ID="lblmsg" runat="server" Visible="false" />
<table id="tbl_reg" runat="server">
<tr><td>Name</td><td><asp:TextBox ID="txt_nm" runat="server" /></td></tr>
<tr><td>Address</td><td><asp:TextBox ID="txt_add" runat="server" /></td></tr>
<tr><td>Phone</td><td><asp:TextBox ID="txt_ph" runat="server" /></td></tr>
<tr><td>Country</td><td><asp:DropDownList ID="drp_cun" runat="server" DataSourceID="countries" DataTextField="Country"
    AutoPostBack="true" OnSelectedIndexChanged="drp_cun_SelectedIndexChanged" OnDataBound="drp_cun_SelectedIndexChanged" />
    <asp:SqlDataSource ID="countries" runat="server" ConnectionString="<%$ ConnectionStrings:blood_bank %>"
    SelectCommand="select Country from tblCountry order by Country" /></td></tr>
<tr><td>State</td><td><asp:DropDownList ID="drp_state" runat="server" DataTextField="state_nm" DataValueField="state_id"
    AutoPostBack="true" OnSelectedIndexChanged="drp_state_SelectedIndexChanged" /></td></tr>
<tr><td>District</td><td><asp:DropDownList ID="drp_district" runat="server" DataTextField="Dist_nm" DataValueField="Dist_id" /></td></tr>
<tr><td>City</td><td><asp:DropDownList ID="drp_city" runat="server" DataTextField="City_nm" DataValueField="City_id" /></td></tr>
<tr><td>Blood group</td><td><asp:DropDownList ID="drpbgroup" runat="server">
    <asp:ListItem>A+</asp:ListItem><asp:ListItem>A-</asp:ListItem><asp:ListItem>B+</asp:ListItem><asp:ListItem>B-</asp:ListItem>
    <asp:ListItem>AB+</asp:ListItem><asp:ListItem>AB-</asp:ListItem><asp:ListItem>O+</asp:ListItem><asp:ListItem>O-</asp:ListItem>
    </asp:DropDownList></td></tr>
<tr><td>Gender</td><td><asp:RadioButton ID="rdmale" runat="server" GroupName="gender" Text="Male" Checked="true" />
    <asp:RadioButton ID="rdfe" runat="server" GroupName="gender" Text="Female" /></td></tr>
<tr><td>E-mail</td><td><asp:TextBox ID="txt_email" runat="server" /></td></tr>
<tr><td>Age</td><td><asp:TextBox ID="txt_age" runat="server" /></td></tr>
<tr><td>Password</td><td><asp:TextBox ID="txt_pass" runat="server" TextMode="Password" /></td></tr>
<tr><td>Disease</td><td><asp:TextBox ID="txt_disease" runat="server" /></td></tr>
<tr><td>Weight (kg)</td><td><asp:TextBox ID="txt_wight" runat="server" /></td></tr>
<tr><td>Last donation</td><td><asp:TextBox ID="txt_ldate" runat="server" /></td></tr>
<tr><td></td><td><asp:ImageButton ID="imgsubmit" runat="server" AlternateText="Register" OnClick="imgsubmit_Click" /></td></tr>
</table>
<asp:ImageButton ID="imgback" runat="server" AlternateText="Back" OnClick="imgback_Click" />
</asp:WizardStep>
</WizardSteps></asp:Wizard>
</form>
</body>
</html>
