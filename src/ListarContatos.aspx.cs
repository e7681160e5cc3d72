/*
 * Shows the logged-in user's contacts in a grid and exports them as a PDF report. Both handlers
 * read the user from Session["usuario"]. Page_Load runs on every request, postbacks included, so
 * the grid is bound again before the report handler runs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DAL.Model;
using DAL.Persistence;
using DAL.Business;

using DAL.Reports;
using CrystalDecisions.Shared;


namespace Site
{
    public partial class ListarContatos : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            Usuario usuario = (Usuario)Session["usuario"];

            // With no user in the session, the grid stays unbound and the page shows no contacts.
            if(usuario != null)
            {

                try
                {
                    ContatoDal dal = new ContatoDal();

                    List<Contato> listaContatos = new List<Contato>();

                    listaContatos = dal.ListarContatos(usuario.IdUsuario);

                    gridContatos.DataSource = listaContatos;
                    gridContatos.DataBind();

                    

                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        protected void Relatorio(object sender, EventArgs e)
        {

            try
            {
                Usuario usuario = (Usuario)Session["usuario"];
                using (RelatorioContato relatorio = new RelatorioContato())
                {
                    ContatoBLL bll = new ContatoBLL();

                    relatorio.SetDataSource(bll.relatorio(usuario.IdUsuario));
                    // Sends the report as a PDF attachment named relatorio in this page's
                    // response, and the using block then disposes the report document.
                    relatorio.ExportToHttpResponse(ExportFormatType.PortableDocFormat, this.Response, true, "relatorio");
                }
            }
            catch (Exception)
            {
                throw;
            }


        }
    }
}
