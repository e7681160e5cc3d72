using CrystalDecisions.CrystalReports.Engine;

namespace DAL.Reports
{
    // The tarefas report: the rows come from TarefaBLL.relatorio through SetDataSource.
    public class RelatorioTarefa : ReportClass
    {
    }
}
