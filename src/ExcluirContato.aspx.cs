/*
 * Deletes the contact whose id is in the query string, limited to the session user's contacts,
 * then redirects to ListarContatos.aspx. When no user is in session the request does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DAL.Persistence;
using DAL.Model;

namespace Site
{
    public partial class ExcluirContato : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Usuario user = (Usuario)Session["usuario"];

            if(user != null)
            {
                ContatoDal dal = new ContatoDal();

                int idC = Convert.ToInt32(Request.QueryString["id"]);

                dal.ExcluirContato(idC, user.IdUsuario);

                Response.Redirect("ListarContatos.aspx");
            }
        }
    }
}
