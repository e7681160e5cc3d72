/*
 * Code-behind for the new-task form. Page_Load sends visitors without a session user to
 * Default.aspx. CadTarefa joins the date and time boxes into one DateTime and accepts it only if
 * it lies in the future. It then saves a Tarefa for the session user via
 * TarefaDal.CadastrarTarefa.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DAL.Persistence;
using DAL.Model;


namespace Site
{
    public partial class CadastrarTarefa : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Usuario user = (Usuario)Session["usuario"];
            if (user == null)
            {
                Response.Redirect("Default.aspx");
            }
        }

        protected void CadTarefa(object sender, EventArgs e)
        {

            // If the combined text cannot be parsed, TryParse leaves dataHora at
            // DateTime.MinValue. That value fails the future check and yields the invalid-date
            // message.
            DateTime.TryParse(txtData.Text + " " + txtHora.Text, out DateTime dataHora);

            // Example: a date in 2030 with time 14:30 parses to a future value and is saved. Any
            // past or unparseable value is rejected without touching the database.
            if (dataHora > DateTimeOffset.Now)
            {
                try
                {
                    TarefaDal dal = new TarefaDal();
                    Usuario user = (Usuario)Session["usuario"];
                    Tarefa tarefa = new Tarefa
                    {
                        Titulo = txtTitulo.Text,
                        Descricao = txtDescricao.Text,
                        User = user,
                        Data = dataHora,
                        Prioridade = txtPrioridade.SelectedValue,

                    };
                    dal.CadastrarTarefa(tarefa);

                    lblMensagem.Text = "<div class='alert alert-success'>Tarefa cadastrada com sucesso!</div>";
                }
                catch (Exception ex)
                {
                    lblMensagem.Text = "<div class='alert alert-danger'>Falha ao cadastrar: " + ex.Message + "</div>";
                }
            }
            else
            {
                lblMensagem.Text = "<div class='alert alert-danger'> Escolha uma data válida </div>";
            }
        }
    }
}
