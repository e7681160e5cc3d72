/*
 * Shows quick task search results. For a logged-in user it passes the "texto" query-string value
 * and the user's id to TarefaDal.BuscarTarefaTexto and binds the returned tasks to
 * gridListaTarefa. With no session user nothing is bound.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DAL.Model;
using DAL.Persistence;

namespace Site
{
    public partial class BuscarTarefa : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Usuario user = (Usuario)Session["usuario"];
            if (user != null)
            {
                TarefaDal tdal = new TarefaDal();

                string topico = Convert.ToString(Request.QueryString["texto"]);

                List<Tarefa> tarefas = tdal.BuscarTarefaTexto(topico, user.IdUsuario);

                gridListaTarefa.DataSource = tarefas;

                gridListaTarefa.DataBind();
            }

        }
    }
}
