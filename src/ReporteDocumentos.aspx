<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="ReporteDocumentos.aspx.cs" Inherits="ReporteDocumentos_Form" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<asp:Content ContentPlaceHolderID="Contenido" runat="server">
    Gerencia <asp:DropDownList ID="ddlGerencia" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGerencia_SelectedIndexChanged" />
    Área <anthem:DropDownList ID="ddlArea" runat="server" />
    Tipo de documento <anthem:DropDownList ID="ddlTipoDocumento" runat="server" />
    Archivo <asp:DropDownList ID="ddlArchivo" runat="server" />
    Tipo de proceso <asp:DropDownList ID="ddlTipoProceso" runat="server" />
    Estado <asp:DropDownList ID="ddlEstado" runat="server" /><br />
    Año <asp:TextBox ID="txtAnho" runat="server" />
    Nro. documento <asp:TextBox ID="txtNroDocumento" runat="server" />
    Descripción <asp:TextBox ID="txtDescripcion" runat="server" />
    Desde <asp:TextBox ID="txtFechaInicio" runat="server" />
    Hasta <asp:TextBox ID="txtFechaFin" runat="server" /><br />
    <asp:Button ID="btnBuscar" runat="server" Text="Buscar" OnClick="btnBuscar_Click2" />
    <asp:Button ID="btnExportar" runat="server" Text="Exportar" OnClick="btnExportar_Click2" />
    <asp:Button ID="btnNuevo" runat="server" Text="Nuevo" OnClick="btnNuevo_Click" />
    <asp:GridView ID="gvw_Datos" runat="server" AllowPaging="true" AutoGenerateColumns="false" DataKeyNames="IdDocumento"
        OnPageIndexChanging="gvw_Datos_PageIndexChanging" OnSelectedIndexChanged="gvw_Datos_SelectedIndexChanged" OnRowCreated="gvw_Datos_RowCreated">
        <Columns>
            <asp:CommandField ShowSelectButton="true" />
            <asp:BoundField DataField="iddocumento" />
            <asp:BoundField DataField="anho" HeaderText="Año" />
            <asp:BoundField DataField="codigo" HeaderText="Nro. documento" />
            <asp:BoundField DataField="descripcion" HeaderText="Descripción" />
            <asp:BoundField DataField="fecha" HeaderText="Fecha" DataFormatString="{0:d}" />
            <asp:BoundField DataField="archivo" HeaderText="Archivo" />
            <asp:BoundField DataField="area" HeaderText="Área" />
            <asp:BoundField DataField="tipodocumento" HeaderText="Tipo" />
            <asp:BoundField DataField="estado" HeaderText="Estado" />
            <asp:BoundField DataField="iddocumento_temp" />
            <asp:BoundField DataField="gerencia" HeaderText="Gerencia" />
            <asp:BoundField DataField="tipoproceso" HeaderText="Tipo de proceso" />
        </Columns>
    </asp:GridView>
</asp:Content>
