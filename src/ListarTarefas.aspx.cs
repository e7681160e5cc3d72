/*
 * Lists the logged-in user's upcoming tasks in a grid and exports a task report as a PDF. It reads
 * the session user the same way as the contacts page, but uses TarefaDal for the grid and
 * TarefaBLL for the report data.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DAL.Persistence;
using DAL.Model;
using DAL.Business;

using DAL.Reports;
using CrystalDecisions.Shared;

namespace Site
{
    public partial class ListarTarefas : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            Usuario usuario = (Usuario)Session["usuario"];

            if (usuario != null)
            {
                
                    TarefaDal dal = new TarefaDal();

                    // The grid is bound to the list that ListarProximasTarefas returns for this
                    // user id. With no session user, nothing is loaded.
                    List<Tarefa> listaTarefas = dal.ListarProximasTarefas(usuario.IdUsuario);

                    gridListaTarefa.DataSource = listaTarefas;
                    gridListaTarefa.DataBind();

               

            }


        }

        protected void Relatorio(object sender, EventArgs e)
        {

            try
            {
                Usuario usuario = (Usuario)Session["usuario"];
                using (RelatorioTarefa relatorio = new RelatorioTarefa())
                {
                    TarefaBLL bll = new TarefaBLL();

                    relatorio.SetDataSource(bll.relatorio(usuario.IdUsuario));
                    // The true argument sends the PDF as an attachment named relatorio instead of
                    // showing it inline.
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
