/*
 * Code-behind for the new-contact form. The first load fills the category drop-down. Cadastrar
 * builds a Contato owned by the session user, with an optional Endereco, and saves both through
 * ContatoDal.Cadastrar. The success message or any exception message is shown in lblMensagem.
 */
using AjaxControlToolkit;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using DAL.Persistence;
using DAL.Model;

namespace Site
{
    public partial class CadastrarContato : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Usuario user = (Usuario)Session["usuario"];

            // The categories are bound only on the first request; view state keeps them and the
            // selection across postbacks.
            if (user != null && !IsPostBack)
            {
                try
                {
                    ContatoDal cont = new ContatoDal();
                    List<TipoContato> tipos = cont.Listar();

                    txtCategoria.DataSource = tipos;
                    txtCategoria.DataTextField = "Tipo";
                    txtCategoria.DataValueField = "IdTipo";
                    txtCategoria.DataBind();
                    // This placeholder has no explicit value, so its value equals its text. Saving
                    // with it selected makes Convert.ToInt32 in Cadastrar throw FormatException,
                    // and the catch displays the exception message.
                    txtCategoria.Items.Insert(0, new ListItem("Escolha uma Categoria"));
                }

                catch (Exception ex)
                {
                    lblMensagem.Text = "<div class='alert alert-danger'>" + ex.Message + "</div>";
                }               
            }
        }

        protected void Cadastrar(object sender, EventArgs e)
        {
            try
            {

                Usuario user = (Usuario)Session["usuario"];

                Contato contato = new Contato();
                TipoContato tp = new TipoContato();
                // Only the category id is set; the rest of the TipoContato stays at its defaults.
                tp.IdTipo = Convert.ToInt32(txtCategoria.SelectedValue);


                contato.Nome = txtNome.Text;
                contato.Email = txtEmail.Text;
                contato.Telefone = txtTelefone.Text;

                contato.Usuario = user;
                contato.Tipo = tp;

                // endereco stays null unless street, city or state is filled. Complement and CEP
                // alone do not create an address, but they are copied when one of those three is
                // present.
                Endereco endereco = null;

                if (txtLogradouro.Text != "" || txtCidade.Text != "" || txtEstado.Text != "")
                {
                    Endereco e2 = new Endereco();

                    e2.Logradouro = txtLogradouro.Text;
                    e2.Complemento = txtComplemento.Text;
                    e2.Cidade = txtCidade.Text;
                    e2.Estado = txtEstado.Text;
                    e2.Cep = txtCep.Text;
                    endereco = e2;
                }

                ContatoDal dal = new ContatoDal();

                // The address, possibly null, is passed separately from the contact.
                dal.Cadastrar(contato, endereco);

                lblMensagem.Text = "<div class='alert alert-success'>Cadastrado com sucesso</div>";
            }
            catch (Exception ex)
            {
                lblMensagem.Text = "<div class='alert alert-danger'>" + ex.Message + "</div>";
            }

        }
    }
}
