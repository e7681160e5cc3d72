namespace Site {
    
    
    public partial class BuscarTarefa {
        
        /// <summary>
        /// gridListaTarefa control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView gridListaTarefa;
    }
}
