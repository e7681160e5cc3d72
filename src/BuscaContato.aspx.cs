/*
 * Shows quick contact search results. When a user is in session, it takes the search text from the
 * "texto" query-string value, which the master pages' quick search sets. It binds the matches that
 * ContatoDal.BuscarContatosTexto returns for that user to gridContatos. Without a session user the
 * grid stays unbound.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using DAL.Model;
using DAL.Persistence;

namespace Site
{
    public partial class BuscaContato : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            Usuario user = (Usuario)Session["usuario"];

            if (user != null)
            {
                ContatoDal cdal = new ContatoDal();
                

                string topico = Convert.ToString(Request.QueryString["texto"]);

                List<Contato> contatos = cdal.BuscarContatosTexto(topico, user.IdUsuario);

                gridContatos.DataSource = contatos;

                gridContatos.DataBind();
            }
        }
    }
}
