namespace Site
{
    public partial class ListarTarefas
    {
        protected global::System.Web.UI.WebControls.LinkButton btnRelatorio;

        protected global::System.Web.UI.WebControls.GridView gridListaTarefa;
    }
}
