namespace Site
{
    public partial class ListarContatos
    {
        protected global::System.Web.UI.WebControls.LinkButton btnRelatorio;

        protected global::System.Web.UI.WebControls.GridView gridContatos;
    }
}
