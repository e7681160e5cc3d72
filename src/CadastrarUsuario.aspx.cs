/*
 * Code-behind for the sign-up page. Cadastrar first asks UsuarioDal.VerificarLogin whether the
 * e-mail is already registered. Only when it is not does it save a new Usuario with the entered
 * name, e-mail and password.
 */
using System;
using DAL.Model;
using DAL.Persistence;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace Site
{
    public partial class CadastrarUsuario : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Cadastrar(object sender, EventArgs e)
        {
            UsuarioDal dal = new UsuarioDal();
            // A true result means the e-mail is taken, so the else branch shows the already-exists
            // message and nothing is saved.
            if (!dal.VerificarLogin(txtEmail.Text))
            {
                try
                {
                    Usuario usuario = new Usuario();
                    usuario.Nome = txtNome.Text;
                    usuario.Email = txtEmail.Text;
                    usuario.Senha = txtSenha.Text;

                    dal.Cadastrar(usuario);

                    lblMensagem.Text = "<div class='alert alert-info'>Usuario cadastrado com sucesso!</div>";
                }
                catch (Exception ex)
                {
                    // Unlike the other messages, this error text is shown without the alert
                    // markup.
                    lblMensagem.Text = "Erro: " + ex.Message;
                }
            }
            else
            {
                lblMensagem.Text = "<div class='alert alert-danger'>Usuário já existente !</div>";
            }
        }
    }
}
