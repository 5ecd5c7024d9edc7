<%@ Page Language="C#" CodeFile="ReportePrestamosVisor.aspx.cs" Inherits="Reportes_ReportePrestamosVisor" %>
<!DOCTYPE html>
<html>
<body>
    <form id="form1" runat="server">
        <rsweb:ReportViewer ID="ReportViewer1" runat="server" OnDrillthrough="ReportViewer1_Drillthrough" />
    </form>
</body>
</html>
