<%@ Page Language="C#" CodeFile="ReporteSolicitudesVisor.aspx.cs" Inherits="Reportes_ReporteSolicitudesVisor" %>
<!DOCTYPE html>
<html>
<body>
    <form id="form1" runat="server">
        <rsweb:ReportViewer ID="ReportViewer1" runat="server" />
    </form>
</body>
</html>
