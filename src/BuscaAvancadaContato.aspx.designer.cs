namespace Site {
    
    
    public partial class BuscaAvancadaContato {
        
        /// <summary>
        /// titBusca control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl titBusca;
        
        /// <summary>
        /// lblTitulo control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblTitulo;
        
        /// <summary>
        /// btnRelatorio control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton btnRelatorio;
        
        /// <summary>
        /// Nome control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Nome;
        
        /// <summary>
        /// txtNome control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtNome;
        
        /// <summary>
        /// Email control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Email;
        
        /// <summary>
        /// txtEmail control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        
        /// <summary>
        /// Telefone control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Telefone;
        
        /// <summary>
        /// txtTelefone control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtTelefone;
        
        /// <summary>
        /// Categoria control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Categoria;
        
        /// <summary>
        /// txtCategoria control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList txtCategoria;
        
        /// <summary>
        /// txtCidade control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtCidade;
        
        /// <summary>
        /// txtEstado control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtEstado;
        
        /// <summary>
        /// lblMensagem control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblMensagem;
        
        /// <summary>
        /// btnCadastrar control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton btnCadastrar;
        
        /// <summary>
        /// gridContatos control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView gridContatos;
    }
}
