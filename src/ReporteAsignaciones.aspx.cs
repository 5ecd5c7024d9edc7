/*
 * Shows the assignments recorded for the loan whose id arrives as IdPrestamo in the query string,
 * and switches between a grid panel and an edit panel according to a mode kept in ViewState. Each
 * handler sets that mode first and then calls CambiarVista, which shows the matching panel and
 * flags both panels for redraw. Accepting an upload saves the posted file to disk under a
 * generated name. Only after that save succeeds is the attachment record inserted. Delete takes
 * the integer code copied from the selected grid row.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Caltavan.SGCPD.BL;
using Caltavan.SGCPD.BE;
using System.IO;

public partial class ReporteAsignaciones_Form : System.Web.UI.Page
{

    /// <summary>
    /// Created again in every Page_Load, so postback handlers such as accept and delete always have
    /// an instance to use.
    /// </summary>
    private DocumentoAdjunto_TempBL objDocumentoAdjunto_TempBL;
    public Modo modoForm
    {
        // The mode is stored as an enum value and read back by parsing its name. When nothing is
        // stored yet it counts as Consulta, so a first request shows the grid.
        get { return ViewState["_modoForm_"] == null ? Modo.Consulta : (Modo)Enum.Parse(typeof(Modo), ViewState["_modoForm_"].ToString()); }
        set { ViewState["_modoForm_"] = value; }
    }

    public void gvw_Datos_RowCreated(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
        }
    }
    public void gvw_Datos_PageIndexChanged(Object sender, EventArgs e)
    {
    }

    protected void btn_Delete_Click(object sender, EventArgs e)
    {
        // Does not delete anything: it only queues a script that closes the browser window once
        // the callback returns.
        Anthem.Manager.RegisterStartupScript(this.GetType(), "_close_", "window.close();", true);
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before any other work.
        Util.ValidarUsuarioAcceso("ReporteAsignaciones.aspx");
        objDocumentoAdjunto_TempBL = new DocumentoAdjunto_TempBL();
        if (!IsPostBack)
        {
            btn_Nuevo.Enabled = false;
            // The hidden field keeps IdTemp across postbacks. btn_Aceptar_Click later parses it as
            // a Guid, so a missing or non-Guid value makes that handler throw before any file is
            // saved.
            hdnId.Value = this.Page.Request.QueryString["IdTemp"];

            btn_Delete.Enabled = true;
            btn_cancelar.Enabled = true;

            // Without IdPrestamo the grid is never bound on first load.
            if (this.Page.Request.QueryString["IdPrestamo"] != null)
            {
                CargarData();
            }
            
        }
    }
    public void gvw_Datos_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        gvw_Datos.PageIndex = e.NewPageIndex;
        CargarData();
    }
    private void CargarData()
    {
        // Convert.ToInt32 turns a null query value into 0. A non-numeric value throws
        // FormatException.
        Int32 id = Convert.ToInt32(this.Page.Request.QueryString["IdPrestamo"]);
        gvw_Datos.DataSource = new AsignacionBL().ConsultarAsignaciones(id);
        gvw_Datos.DataBind();
    }
    protected void btn_Nuevo_Click(object sender, EventArgs e)
    {
        modoForm = Modo.Insert;
        CambiarVista();
        LimpiarContDocumentoAdjunto_Temp();
        btn_Eliminar.Visible = false;
        btn_Eliminar.UpdateAfterCallBack = true;

    }
    private void CambiarVista()
    {
        // Insert and Update both show the edit panel and Consulta shows the grid. Every branch
        // flags both panels, because after an Anthem callback only controls marked this way are
        // re-rendered.
        switch (modoForm)
        {
            case Modo.Insert:
                pnl_EditGrid.Visible = true;
                pnl_Grid.Visible = false;
                ActualizarDespuesDeCallBack();
                break;

            case Modo.Update:
            

                pnl_EditGrid.Visible = true;
                pnl_Grid.Visible = false;

                ActualizarDespuesDeCallBack();
                break;
                
            case Modo.Consulta:
                pnl_EditGrid.Visible = false;
                pnl_Grid.Visible = true;
                ActualizarDespuesDeCallBack();
                break;

        }
    }

    private void ActualizarDespuesDeCallBack()
    {
        pnl_EditGrid.UpdateAfterCallBack = true;
        pnl_Grid.UpdateAfterCallBack = true;

    }
    protected void TextBox6_TextChanged(object sender, EventArgs e)
    {

    }
    private DocumentoAdjunto_Temp LeerEntidad()
    {
        return null;
    }
    protected void btn_Aceptar_Click(object sender, EventArgs e)
    {

        // The internal name is a GUID without hyphens plus the original extension. For example,
        // "acta.pdf" becomes 32 hex characters followed by ".pdf", so uploads that share a name do
        // not overwrite each other.
        string nombreInterno = Guid.NewGuid().ToString().Replace("-", string.Empty) + Path.GetExtension(file2.PostedFile.FileName);
        DocumentoAdjunto_Temp _objDocumentoAdjunto_Temp = new DocumentoAdjunto_Temp();
        _objDocumentoAdjunto_Temp.IdDocumento_Temp = new Guid(hdnId.Value);
        // GetFileName strips any client-side folder part that some browsers send along with the
        // name.
        _objDocumentoAdjunto_Temp.NombreArchivo = Path.GetFileName(file2.PostedFile.FileName);
        _objDocumentoAdjunto_Temp.NombreInterno = nombreInterno;
        // Plain concatenation, so the path is only correct if the base folder string already ends
        // with a separator.
        _objDocumentoAdjunto_Temp.Ruta = Constantes.Ruta() + nombreInterno;

        // Records whether the file reached disk; the database insert below runs only when it did.
        bool bandera = false;
        try
        {
            file2.PostedFile.SaveAs(_objDocumentoAdjunto_Temp.Ruta);
            bandera = true;
        }
        catch (Exception ex)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }




        try
        {
            if (bandera)
            {

                objDocumentoAdjunto_TempBL.InsertarDocumentoAdjunto_Temp(_objDocumentoAdjunto_Temp);
                Mensaje.MessageBox(Constantes.TraerMensajeInsercion(), this);
                LimpiarContDocumentoAdjunto_Temp();
                // After a successful insert the page returns to grid mode and reloads the list.
                modoForm = Modo.Consulta;
                CambiarVista();
                CargarData();
            }

        }
        catch (Exception ex)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
    }
    private void LimpiarContDocumentoAdjunto_Temp()
    {
    }

    protected void btn_cancelar_Click(object sender, EventArgs e)
    {
        modoForm = Modo.Consulta;
        CambiarVista();
    }

    protected void gvw_Datos_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The text in cell 1 becomes the code that btn_Eliminar_Click parses as an integer.
        txt_Codigo.Text =gvw_Datos.Rows[gvw_Datos.SelectedIndex].Cells[1].Text;
        modoForm = Modo.Update;
        CambiarVista();
        btn_Eliminar.Visible = true;
        btn_Eliminar.UpdateAfterCallBack = true;

    }

    private void ActualizarData()
    {
        // Returns to the first page, since after a delete the current page index may lie past the
        // last page.
        gvw_Datos.PageIndex = 0;
        CargarData();
        gvw_Datos.UpdateAfterCallBack = true;
    }
    protected void btn_Editar_Click(object sender, EventArgs e)
    {
        ActualizarData();
    }

    protected void btn_Eliminar_Click(object sender, EventArgs e)
    {
        // Parsed before the try, so non-numeric text throws instead of showing the error message.
        Int32 id = Convert.ToInt32(txt_Codigo.Text);
        try
        {
            objDocumentoAdjunto_TempBL.EliminarDocumentoAdjunto_Temp(id);

            Mensaje.MessageBox(Constantes.TraerMensajeEliminacion(), this);
            modoForm = Modo.Consulta;
            CambiarVista();
            ActualizarData();
        }
        catch (Exception ex)
        {
            Mensaje.MessageBox(Constantes.TraerMensajeError(), this);
        }
    }
}
