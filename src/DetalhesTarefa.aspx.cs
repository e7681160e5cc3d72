/*
 * Code-behind for the task details page, which works as a view that can be unlocked for editing.
 * The first load fills the form from TarefaDal.BuscarTarefaId for the query-string id and the
 * session user. It then disables every field and hides Salvar. Editar re-enables the fields and
 * shows Salvar. Salvar accepts the date and time only if they form a future moment and saves the
 * task through TarefaDal.EditarTarefa.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DAL.Persistence;
using DAL.Model;

namespace Site
{
    public partial class DetalhesTarefa : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Usuario user = (Usuario)Session["usuario"];

            if (user != null && !IsPostBack)
            {
                int id = Convert.ToInt32(Request.QueryString["id"]);
                TarefaDal dal = new TarefaDal();

                // Only a positive id triggers the lookup; with id 0 the form stays empty but is
                // still locked.
                if (id > 0)
                {
                    Tarefa tar = dal.BuscarTarefaId(id, user.IdUsuario);

                    txtTitulo.Text = tar.Titulo;
                    txtDescricao.Text = tar.Descricao;
                    // Date and time go into two boxes in the server's short formats; Salvar joins
                    // these same boxes back together.
                    txtData.Text = tar.Data.ToShortDateString();
                    txtHora.Text = tar.Data.ToShortTimeString();
                    txtPrioridade.SelectedValue = tar.Prioridade;

                    btnEditar.Visible = true;
                }

                // These settings are made on the first request only. View state keeps them on
                // later postbacks until Editar changes them.
                txtHora.Enabled = false;
                txtTitulo.ReadOnly = true;
                txtDescricao.ReadOnly = true;
                txtPrioridade.Enabled = false;
                txtData.Enabled = false;
                btnSalvar.Visible = false;
                btnEditar.Visible = true;
            }
        }

        protected void Editar(object sender, EventArgs e)
        {
            // Unlocks the same controls Page_Load locked and shows Salvar; no data is reloaded, so
            // the current box contents are kept.
            txtHora.Enabled = true;
            txtTitulo.ReadOnly = false;
            txtDescricao.ReadOnly = false;
            txtData.Enabled = true;
            txtPrioridade.Enabled = true;
            btnSalvar.Visible = true;
        }

        protected void Salvar(object sender, EventArgs e)
        {
            // An unparseable value leaves dataHora at DateTime.MinValue, so it fails the check
            // below like any past date.
            DateTime.TryParse(txtData.Text + " " + txtHora.Text, out DateTime dataHora);

            if (dataHora > DateTimeOffset.Now)
            {
                try
                {
                    // The task to update is chosen by the query-string id, and the session user is
                    // attached to it.
                    int id = Convert.ToInt32(Request.QueryString["id"]);

                    TarefaDal dal = new TarefaDal();

                    Tarefa tarefa = new Tarefa
                    {
                        Titulo = txtTitulo.Text,
                        Descricao = txtDescricao.Text,
                        Data = dataHora,
                        IdTarefa = id,
                        Prioridade = txtPrioridade.SelectedValue,
                        User = (Usuario)Session["usuario"],
                    };

                    dal.EditarTarefa(tarefa);


                    lblMensagem.Text = "<div class='alert alert-success'>Tarefa atualizada com sucesso!</div>";
                }
                catch (Exception ex)
                {
                    lblMensagem.Text = "<div class='alert alert-danger'>Erro ao atualizar: " + ex.Message + "</div>";
                }
            }
            else
            {
                lblMensagem.Text = "<div class='alert alert-danger'> Escolha uma data válida </div>";
            }
        }
    }
}
