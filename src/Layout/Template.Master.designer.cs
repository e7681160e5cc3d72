namespace Site.Layout {
    
    
    public partial class Template {
        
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
        /// MEsquerda control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MEsquerda;
        
        /// <summary>
        /// datepicker control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl datepicker;
        
        /// <summary>
        /// dtSel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField dtSel;
        
        /// <summary>
        /// MCentro control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MCentro;
        
        /// <summary>
        /// ListaDia control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ListaDia;
        
        /// <summary>
        /// gridTarefasDia control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView gridTarefasDia;
        
        /// <summary>
        /// ContentPlaceHolder1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    }
}
