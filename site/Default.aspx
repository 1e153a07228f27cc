<%@ Page Language="C#" Inherits="DotNetNuke.Framework.CDefault" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>LanraVexNews</title></head>
<body><form id="Form" runat="server"></form></body>
</html>
