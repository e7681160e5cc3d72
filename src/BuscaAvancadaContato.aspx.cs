/*
 * Code-behind for the advanced contact search page. On the first load it fills the category
 * drop-down from ContatoDal.Listar. Buscar passes every filter field and the session user's id to
 * ContatoDal.BuscaAvancada and binds the result to gridContatos. Relatorio builds a Crystal
 * Reports PDF of the user's contacts from ContatoBLL.relatorio. Both handlers read the user stored
 * under the "usuario" session key at login.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using DAL;
using DAL.Model;
using System.Linq.Expressions;
using DAL.Persistence;
using AjaxControlToolkit;
using DAL.Business;
using DAL.Reports;

namespace Site
{
    public partial class BuscaAvancadaContato : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Usuario user = (Usuario)Session["usuario"];

            // The list is filled only on the first request. On postbacks the drop-down keeps its
            // items and selection through view state, so rebinding here would reset the chosen
            // category.
            if (user != null && !IsPostBack)
            {
                try
                {
                    ContatoDal contDAL = new ContatoDal();
                    List<TipoContato> tipos = contDAL.Listar();

                    txtCategoria.DataSource = tipos;
                    txtCategoria.DataTextField = "Tipo";
                    txtCategoria.DataValueField = "IdTipo";
                    txtCategoria.DataBind();
                    // The placeholder goes at index 0 with value "0", so a search with no category
                    // chosen sends categoria = "0" to BuscaAvancada.
                    txtCategoria.Items.Insert(0, new ListItem("Escolha uma Categoria", "0"));
                }
                catch(Exception ex)
                {
                    lblMensagem.Text = "<div class='alert alert-danger'>" + ex.Message + "</div>";
                }
            }
        }

        protected void Buscar(object sender, EventArgs e)
        {
            try
            {
                Usuario user = (Usuario)Session["usuario"];
                string nome = txtNome.Text;
                string  email = txtEmail.Text;
                string  telefone = txtTelefone.Text ;
                string categoria = txtCategoria.SelectedValue ;
                string cidade = txtCidade.Text;
                string estado = txtEstado.Text;

                ContatoDal ctDAL = new ContatoDal();
                List<Contato> contatos = new List<Contato>();


                // Results are limited to the logged-in user's contacts by passing user.IdUsuario.
                // Any exception is rethrown unchanged by the catch below.
                contatos = ctDAL.BuscaAvancada(nome, email, telefone, categoria, cidade, estado, user.IdUsuario);

                gridContatos.DataSource = contatos;
                gridContatos.DataBind();


            }
            catch (Exception)
            {

                throw;
            }

        }
        protected void Relatorio(object sender, EventArgs e)
        {
            try
            {
                Usuario user = (Usuario)Session["usuario"];
                // The using block disposes the report object once the export ends.
                using (RelatorioContato rel = new RelatorioContato())
                {
                    ContatoBLL contBLL = new ContatoBLL();


                    rel.SetDataSource(contBLL.relatorio(user.IdUsuario));

                    // Writes the report to the response as a PDF attachment named "relatorio".
                    // Errors are shown in lblMensagem instead of being rethrown.
                    rel.ExportToHttpResponse(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, Response, true, "relatorio");
                }

            }

            catch (Exception ex)
            {
                lblMensagem.Text = "<div class='alert alert-danger'>" + ex.Message + "</div>";
            }
        }
    }

}
