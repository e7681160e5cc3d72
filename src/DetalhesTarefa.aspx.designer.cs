namespace Site {
    
    
    public partial class DetalhesTarefa {
        
        /// <summary>
        /// btnEditar control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton btnEditar;
        
        /// <summary>
        /// txtTitulo control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtTitulo;
        
        /// <summary>
        /// txtDescricao control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtDescricao;
        
        /// <summary>
        /// txtData control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtData;
        
        /// <summary>
        /// dtTarefa control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField dtTarefa;
        
        /// <summary>
        /// txtHora control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtHora;
        
        /// <summary>
        /// txtPrioridade control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList txtPrioridade;
        
        /// <summary>
        /// lblMensagem control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblMensagem;
        
        /// <summary>
        /// btnSalvar control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton btnSalvar;
    }
}
