<%@ Page Language="C#" CodeFile="ReporteDocumentosVisor.aspx.cs" Inherits="Reportes_ReporteDocumentosVisor" %>
<!DOCTYPE html>
<html>
<body>
    <form id="form1" runat="server">
        <rsweb:ReportViewer ID="ReportViewer1" runat="server" />
    </form>
</body>
</html>
