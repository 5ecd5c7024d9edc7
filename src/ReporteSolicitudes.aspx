<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="ReporteSolicitudes.aspx.cs" Inherits="ReporteSolicitudes_Form" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ContentPlaceHolderID="Contenido" runat="server">
    Archivo <asp:DropDownList ID="ddlArchivo" runat="server" />
    Usuario <asp:DropDownList ID="ddlUsuario" runat="server" />
    Estado <asp:DropDownList ID="ddlEstado" runat="server" /><br />
    Desde <anthem:TextBox ID="txtFechaInicio" runat="server" />
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Calendario" OnClick="ImageButton1_Click" />
    <asp:Calendar ID="Calendar1" runat="server" Visible="false" OnSelectionChanged="Calendar1_SelectionChanged" />
    Hasta <anthem:TextBox ID="txtFechaFin" runat="server" />
    <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="Calendario" OnClick="ImageButton2_Click" />
    <asp:Calendar ID="Calendar2" runat="server" Visible="false" OnSelectionChanged="Calendar2_SelectionChanged" /><br />
    <asp:Button ID="btnBuscar" runat="server" Text="Buscar" OnClick="btnBuscar_Click2" />
    <asp:Button ID="btnExportar" runat="server" Text="Exportar" OnClick="btnExportar_Click2" />
    <asp:Button ID="btnNuevo" runat="server" Text="Nuevo" OnClick="btnNuevo_Click" />
    <asp:GridView ID="gvw_Datos" runat="server" AllowPaging="true" AutoGenerateColumns="false" DataKeyNames="IdDocumento"
        OnPageIndexChanging="gvw_Datos_PageIndexChanging" OnSelectedIndexChanged="gvw_Datos_SelectedIndexChanged" OnRowCreated="gvw_Datos_RowCreated">
        <Columns>
            <asp:BoundField DataField="iddocumento" />
            <asp:CommandField ShowSelectButton="true" />
            <asp:BoundField DataField="idsolicitud" HeaderText="Solicitud" />
            <asp:BoundField DataField="codigo" HeaderText="Nro. documento" />
            <asp:BoundField DataField="documento" HeaderText="Documento" />
            <asp:BoundField DataField="archivo" HeaderText="Archivo" />
            <asp:BoundField DataField="usuario" HeaderText="Usuario" />
            <asp:BoundField DataField="fecha" HeaderText="Fecha" DataFormatString="{0:d}" />
            <asp:BoundField DataField="estado" HeaderText="Estado" />
            <asp:BoundField DataField="area" HeaderText="Área" />
            <asp:BoundField DataField="iddocumento_temp" HeaderText="Temporal" />
        </Columns>
    </asp:GridView>
</asp:Content>
