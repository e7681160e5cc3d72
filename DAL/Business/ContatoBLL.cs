/*
 * Builds one user's contacts report as a DataTable from one parameterized query, run through the
 * inherited Tabela helper.
 */
using System.Data;
using DAL.Persistence;

namespace DAL.Business
{
    public class ContatoBLL : Conexao
    {
        // The rows of one user's contacts report.
        public DataTable relatorio(int idUsuario)
        {
            // The LEFT JOIN keeps contacts that have no address, with Cidade and Estado empty; the
            // inner join leaves out contacts whose id_tipo has no category row.
            return Tabela("SELECT c.nome AS Nome, c.email AS Email, c.telefone AS Telefone, t.tipo AS Categoria, e.cidade AS Cidade, e.estado AS Estado " +
                "FROM contato c JOIN tipo_contato t ON t.id_tipo = c.id_tipo LEFT JOIN endereco e ON e.id_contato = c.id_contato " +
                "WHERE c.id_usuario = @usuario ORDER BY c.nome", ("@usuario", idUsuario));
        }
    }
}
