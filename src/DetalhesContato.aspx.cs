/*
 * Code-behind for the contact details and edit page. On the first load it reads the contact id
 * from the query string and loads that contact for the session user. It fills the form and
 * category list and records the address id in the hidden field idEnd, using 0 when the contact has
 * none. Editar rebuilds the contact from the form and creates an address first when the form has
 * one but idEnd is 0. It then saves contact and address through ContatoDal.EditarContato.
 * Relatorio exports the user's contact report as a PDF.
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
using DAL.Business;
using System.Collections.Generic;
using DAL.Reports;

namespace Site
{
    public partial class DetalhesContato : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Usuario user = (Usuario)Session["usuario"];

            if (user != null && !IsPostBack)
            {
                int id = Convert.ToInt32(Request.QueryString["id"]);
                ContatoDal dal = new ContatoDal();
                // The lookup is scoped by user.IdUsuario as well as by the id.
                Contato cont = dal.BuscarPorId(id, user.IdUsuario);


                txtNome.Text = cont.Nome; 
                txtEmail.Text = cont.Email;
                txtTelefone.Text = cont.Telefone;

                if (cont.EnderecoC != null)
                {
                    // These fields and idEnd are filled only when the contact has a stored
                    // address; otherwise the address boxes keep their markup values.
                    txtLogradouro.Text = cont.EnderecoC.Logradouro;
                    txtCidade.Text = cont.EnderecoC.Cidade;
                    txtEstado.Text = cont.EnderecoC.Estado;
                    txtComplemento.Text = cont.EnderecoC.Complemento;
                    txtCep.Text = cont.EnderecoC.Cep;
                    idEnd.Value = Convert.ToString(cont.EnderecoC.IdEndereco);
                }
                else
                {
                    // 0 marks a contact without a stored address. Editar checks this value to
                    // decide whether an address must be created.
                    idEnd.Value = Convert.ToString(0);
                }
               

                // The category list reuses the same ContatoDal instance; the contact's current
                // category id is given as the selected value.
                List<TipoContato> tipos = dal.Listar();

                txtCategoria.DataSource = tipos;
                txtCategoria.DataTextField = "Tipo";
                txtCategoria.DataValueField = "IdTipo";
                txtCategoria.SelectedValue = Convert.ToString(cont.Tipo.IdTipo);
                txtCategoria.DataBind();

            }

        }

        protected void Editar(object sender, EventArgs e)
        {
            try
            {
                Usuario user = (Usuario)Session["usuario"];
                // The contact being edited is identified only by the query-string id, which is
                // read again on each postback.
                int id = Convert.ToInt32(Request.QueryString["id"]);

                Contato cont = new Contato();
                TipoContato tipo = new TipoContato();
                ContatoDal contDAL = new ContatoDal();

                tipo.IdTipo = Convert.ToInt32(txtCategoria.SelectedValue);

                cont.Nome = txtNome.Text;
                cont.Email = txtEmail.Text;
                cont.Telefone = txtTelefone.Text;
                cont.Usuario = user;
                cont.Tipo = tipo;
                cont.IdContato = id;

                Endereco endereco = null;

                // Same rule as the new-contact form: an address exists only when street, city or
                // state is filled. Otherwise endereco stays null.
                if (txtLogradouro.Text != "" || txtCidade.Text != "" || txtEstado.Text != "")
                {
                    Endereco e2 = new Endereco();

                    e2.Logradouro = txtLogradouro.Text;
                    e2.Complemento = txtComplemento.Text;
                    e2.Cidade = txtCidade.Text;
                    e2.Estado = txtEstado.Text;
                    e2.Cep = txtCep.Text;

                    endereco = e2;

                    if (Convert.ToInt32(idEnd.Value) == 0)
                    {
                        // The new address id returned by CadastrarEndereco goes into idEnd, which
                        // persists across postbacks. So a second save from this page finds a
                        // non-zero id and does not create another address.
                        idEnd.Value = Convert.ToString(contDAL.CadastrarEndereco(endereco, cont.IdContato));
                    }
                }

                // Runs for every save, with endereco null when the three address fields are blank.
                contDAL.EditarContato(endereco, cont);

                lblMensagem.Text = "<div class='alert alert-success'>Atualizado com sucesso</div>";
            }

            catch (Exception ex)
            {
                lblMensagem.Text = "<div class='alert alert-danger'>" + ex.Message + "</div>";
            }

        }
        protected void Relatorio(object sender, EventArgs e)
        {
            try
            {
                Usuario user = (Usuario)Session["usuario"];
                using (RelatorioContato rel = new RelatorioContato())
                {
                    ContatoBLL contBLL = new ContatoBLL();


                    rel.SetDataSource(contBLL.relatorio(user.IdUsuario));

                    // Exports a PDF attachment named "relatorio"; the report object is disposed
                    // afterwards.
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
