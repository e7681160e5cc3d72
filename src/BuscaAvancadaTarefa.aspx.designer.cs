namespace Site {
    
    
    public partial class BuscaAvancadaTarefa {
        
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
        /// txtTitulo control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtTitulo;
        
        /// <summary>
        /// Email control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Email;
        
        /// <summary>
        /// txtDescricao control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtDescricao;
        
        /// <summary>
        /// DataIni control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DataIni;
        
        /// <summary>
        /// txtDataIni control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtDataIni;
        
        /// <summary>
        /// dtTarefa control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField dtTarefa;
        
        /// <summary>
        /// DataFim control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DataFim;
        
        /// <summary>
        /// txtDataFim control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtDataFim;
        
        /// <summary>
        /// HiddenField1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        
        /// <summary>
        /// Categoria control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Categoria;
        
        /// <summary>
        /// txtPrioridade control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList txtPrioridade;
        
        /// <summary>
        /// lblMensagem control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblMensagem;
        
        /// <summary>
        /// btnCadastrar control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton btnCadastrar;
        
        /// <summary>
        /// gridListaTarefa control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView gridListaTarefa;
    }
}
