namespace Site.Layout {
    
    
    public partial class TemplateBusca {
        
        /// <summary>
        /// head control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        
        /// <summary>
        /// form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// txtBuscaRapida control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtBuscaRapida;
        
        /// <summary>
        /// LinkButton2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton LinkButton2;
        
        /// <summary>
        /// btlTarefa control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton btlTarefa;
        
        /// <summary>
        /// LinkButton1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        
        /// <summary>
        /// ContentPlaceHolder1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    }
}
