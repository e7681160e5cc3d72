namespace Site {
    
    
    public partial class BuscaContato {
        
        /// <summary>
        /// gridContatos control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView gridContatos;
    }
}
