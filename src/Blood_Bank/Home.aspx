<%@ Page Language="C#" %>
<html>
<head><title>Blood Bank</title></head>
<body>
    <h1>Blood Bank</h1>
    <a href="donator_reg2.aspx">Register as a donor</a>
</body>
</html>
