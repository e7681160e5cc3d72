/*
 * Builds one user's tasks report as a DataTable from one parameterized query, run through the
 * inherited Tabela helper, with rows sorted by date.
 */
using System.Data;
using DAL.Persistence;

namespace DAL.Business
{
    public class TarefaBLL : Conexao
    {
        // The rows of one user's tasks report.
        public DataTable relatorio(int idUsuario)
        {
            return Tabela("SELECT titulo AS Titulo, descricao AS Descricao, data AS Data, prioridade AS Prioridade FROM tarefa " +
                "WHERE id_usuario = @usuario ORDER BY data", ("@usuario", idUsuario));
        }
    }
}
