/*
 * Deletes the task named by the query-string id for the session user through
 * TarefaDal.ExcluirTarefa and redirects to ListarTarefas.aspx. With no session user it does
 * nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DAL.Persistence;
using DAL.Model;

namespace Site
{
    public partial class ExcluirTarefa : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Usuario user = (Usuario)Session["usuario"];

            if(user != null)
            {
                try
                {
                    TarefaDal dal = new TarefaDal();

                    int id = Convert.ToInt32(Request.QueryString["id"]);

                    dal.ExcluirTarefa(id, user.IdUsuario);

                    Response.Redirect("ListarTarefas.aspx");
                }
                catch(Exception)
                {
                    // Exceptions are rethrown unchanged, so failures surface as an ASP.NET error
                    // rather than a page message.
                    throw;
                }

            }
        }
    }

}
