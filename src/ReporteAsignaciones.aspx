<%@ Page Language="C#" CodeFile="ReporteAsignaciones.aspx.cs" Inherits="ReporteAsignaciones_Form" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Asignaciones</title></head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <asp:Button ID="btn_Nuevo" runat="server" Text="Nuevo" OnClick="btn_Nuevo_Click" />
        <asp:Button ID="btn_Editar" runat="server" Text="Actualizar" OnClick="btn_Editar_Click" />
        <asp:Button ID="btn_Delete" runat="server" Text="Cerrar" OnClick="btn_Delete_Click" />
        <anthem:Panel ID="pnl_Grid" runat="server">
            <anthem:GridView ID="gvw_Datos" runat="server" AllowPaging="true" AutoGenerateSelectButton="true" OnRowCreated="gvw_Datos_RowCreated"
                OnPageIndexChanging="gvw_Datos_PageIndexChanging" OnPageIndexChanged="gvw_Datos_PageIndexChanged" OnSelectedIndexChanged="gvw_Datos_SelectedIndexChanged" />
        </anthem:Panel>
        <anthem:Panel ID="pnl_EditGrid" runat="server" Visible="false">
            Código <asp:TextBox ID="txt_Codigo" runat="server" />
            Archivo <input type="file" id="file2" runat="server" />
            <asp:HiddenField ID="hdnId" runat="server" />
            <asp:Button ID="btn_Aceptar" runat="server" Text="Aceptar" OnClick="btn_Aceptar_Click" />
            <anthem:Button ID="btn_Eliminar" runat="server" Text="Eliminar" OnClick="btn_Eliminar_Click" />
            <asp:Button ID="btn_cancelar" runat="server" Text="Cancelar" OnClick="btn_cancelar_Click" />
        </anthem:Panel>
    </form>
</body>
</html>
