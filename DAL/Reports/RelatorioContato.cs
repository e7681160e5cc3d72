using CrystalDecisions.CrystalReports.Engine;

namespace DAL.Reports
{
    // The contatos report: the rows come from ContatoBLL.relatorio through SetDataSource.
    public class RelatorioContato : ReportClass
    {
    }
}
