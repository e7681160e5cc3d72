/*
 * Code-behind for the login page. Logar checks the e-mail and password with UsuarioDal.Autenticar.
 * On success it stores the returned Usuario in session, which the other pages and master pages
 * read to decide whether a user is logged in.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DAL.Persistence;
using DAL.Model;

namespace Site
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Logar(object sender, EventArgs e)
        {
            try
            {
                string email = txtEmail.Text;
                string senha = txtSenha.Text;

                UsuarioDal dal = new UsuarioDal();

                // A null result means the credentials did not match.
                Usuario user = dal.Autenticar(email, senha);

                if (user != null)
                {
                    Session.Add("usuario", user);
                    // Server.Transfer runs ListarTarefas.aspx in the same request, so the
                    // browser's address stays on this page.
                    Server.Transfer("ListarTarefas.aspx");
                }
                else
                {
                    lblMensagem.Text = "<div class='alert alert-info'>Email e/ou senha inválida.</div>";
                }
            }
            catch(Exception ex)
            {
                lblMensagem.Text = "<div class='alert alert-danger'>" + ex.Message + "</div>";
            }
        }
    }
}
