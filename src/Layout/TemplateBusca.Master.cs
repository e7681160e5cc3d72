/*
 * Master page for the search pages. It sends visitors without a session user to /Default.aspx. It
 * provides the quick search box, which redirects to the task or contact results page with the
 * encoded text. Its logout ends the session and returns to Default.aspx.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Site.Layout
{
    public partial class TemplateBusca : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["usuario"] == null)
            {
                Response.Redirect("/Default.aspx");
            }
        }

        protected void Buscar(object sender, EventArgs e)
        {
            Response.Redirect("BuscarTarefa.aspx?texto=" + Server.UrlEncode(txtBuscaRapida.Text));
        }

        protected void Logout(object sender, EventArgs e)
        {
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
