<%@ Page Language="C#" AutoEventWireup="true" Inherits="UnitTest._Default" %>
<!DOCTYPE html>
<html>
<head>
    <title>Geocoding</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
