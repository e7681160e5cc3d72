/*
 * Main master page. It redirects to the login page when no user is in session. It shows a panel
 * listing the session user's tasks for the date held in the hidden field dtSel. It also offers a
 * quick search box that redirects to the task or contact results page, plus a logout action.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DAL.Persistence;
using DAL.Model;

namespace Site.Layout
{
    public partial class Template : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["usuario"] == null)
            {
                Response.Redirect("/Default.aspx");
            }
            if (!IsPostBack)
            {                
                // new DateTime().TimeOfDay is midnight, so the field holds a time with no date.
                // Convert.ToDateTime fills in the current date, so the first load lists today's
                // tasks.
                dtSel.Value = new DateTime().TimeOfDay.ToString();
                ListarTarefaDia();
            }
        }

        protected void ListarBtn(object sender, EventArgs e)
        {
            // Re-lists using whatever value dtSel carries on this postback.
            ListarTarefaDia();
        }

        private void ListarTarefaDia()
        {

            DateTime data = Convert.ToDateTime(dtSel.Value);
            Usuario user = (Usuario)Session["usuario"];
            TarefaDal tdal = new TarefaDal();

            List<Tarefa> tarefas = tdal.ListarTarefasDia(data, user.IdUsuario);

            // With tasks, the centre panel is shown and bound. With none, it is hidden and the
            // left panel is offset by one column.
            if (tarefas.Count != 0)
            {
                MCentro.Attributes["class"] = "col-xs-2 well show";
                MEsquerda.Attributes["class"] = "col-xs-3 well";
                gridTarefasDia.DataSource = tarefas;
                gridTarefasDia.DataBind();
            }
            else
            {
                MCentro.Attributes["class"] = "col-xs-2 well hidden";
                MEsquerda.Attributes["class"] = "col-xs-3 well col-xs-offset-1";
            }
        }

        protected void BuscarTarefa(object sender, EventArgs e)
        {
            // UrlEncode keeps spaces and symbols in the search text intact in the query string.
            Response.Redirect("BuscarTarefa.aspx?texto=" + Server.UrlEncode(txtBuscaRapida.Text));
        }

        protected void Logout(object sender, EventArgs e)
        {
            // Removing the key and then abandoning the session leaves no user, so the session
            // check on the next page redirects to login.
            Session.Remove("usuario");
            Session.Abandon();
            
            Response.Redirect("Default.aspx");
        }

        protected void BuscarContato(object sender, EventArgs e)
        {
            Response.Redirect("BuscaContato.aspx?texto=" + Server.UrlEncode(txtBuscaRapida.Text));
        }
    }
}
