/*
 * Code-behind for the advanced task search page. Buscar reads title, description, an optional date
 * range and priority, calls TarefaDal.BuscaAvancada for the session user and binds the tasks to
 * gridListaTarefa. Relatorio exports the user's tasks as a Crystal Reports PDF built from
 * TarefaBLL.relatorio.
 */
using AjaxControlToolkit;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using DAL;
using DAL.Model;
using DAL.Persistence;
using DAL.Business;
using DAL.Reports;

namespace Site
{
    public partial class BuscaAvancadaTarefa : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Buscar(object sender, EventArgs e)
        {
            try
            {
                Usuario user = (Usuario)Session["usuario"];
                string titulo = txtTitulo.Text;
                string descricao = txtDescricao.Text;
                // Both bounds start as default(DateTime), 01/01/0001 00:00, and keep that value
                // when their box is left empty. So BuscaAvancada always receives a DateTime for
                // each bound.
                DateTime dtini = new DateTime();
                DateTime dtfim = new DateTime();
                if (txtDataIni.Text!="")
                {
                   // Convert.ToDateTime parses with the current culture. Text it cannot read
                   // throws FormatException, which is handled below.
                   dtini = Convert.ToDateTime(txtDataIni.Text);
                }
                if (txtDataFim.Text!="")
                {
                   dtfim = Convert.ToDateTime(txtDataFim.Text);
                }
                
                
                string prioridade = txtPrioridade.Text;

                TarefaDal tdal = new TarefaDal();
                List<Tarefa> tarefas = new List<Tarefa>();


                tarefas = tdal.BuscaAvancada(titulo, descricao, dtini, dtfim, prioridade, user.IdUsuario);

                gridListaTarefa.DataSource = tarefas;
                gridListaTarefa.DataBind();


            }
            catch (FormatException)
            {
                // Only date parsing failures get a page message; every other exception is
                // rethrown.
                lblMensagem.Text = "<div class='alert alert-danger'> Escolha uma data válida </div>";
            }
            catch (Exception)
            {

                throw;
            }

        }

       protected void Relatorio(object sender, EventArgs e)
        {
            try
            {
                Usuario user = (Usuario)Session["usuario"];
                using (RelatorioTarefa rel = new RelatorioTarefa())
                {
                    TarefaBLL tarBLL = new TarefaBLL();


                    rel.SetDataSource(tarBLL.relatorio(user.IdUsuario));

                    // Sends the PDF as an attachment named "relatorio". The report object is
                    // disposed when the using block ends.
                    rel.ExportToHttpResponse(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, Response, true, "relatorio");
                }
            }
            catch (Exception ex)
            {
                lblMensagem.Text = "<div class='alert alert-danger'>" + ex.Message + "</div>";
            }
        }
    }
    
}
