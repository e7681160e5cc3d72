/*
 * Reads and writes one user's contacts and each contact's single optional address. Every statement
 * that touches a contact also tests the owner's user id, so a contact id belonging to another user
 * matches no row. All reads share the Selecao query and the Ler mapper, which bring in the
 * category and the address. Cadastrar inserts the contact first and then uses the id it gets back
 * to insert the address.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL.Model;

namespace DAL.Persistence
{
    public class ContatoDal : Conexao
    {
        /// <summary>
        /// Ending in WHERE 1 = 1 lets callers append " AND ..." conditions without tracking which
        /// one comes first.
        /// </summary>
        private const string Selecao = "SELECT c.*, t.tipo, e.id_endereco, e.logradouro, e.complemento, e.cidade, e.estado, e.cep FROM contato c " +
            "JOIN tipo_contato t ON t.id_tipo = c.id_tipo LEFT JOIN endereco e ON e.id_contato = c.id_contato WHERE 1 = 1";

        /// <summary>
        /// Maps one Selecao row; when the LEFT JOIN found no address, id_endereco is DBNull and
        /// EnderecoC stays null rather than holding an empty Endereco.
        /// </summary>
        private static Contato Ler(IDataRecord dr)
        {
            return new Contato
            {
                IdContato = (int)dr["id_contato"],
                Nome = Texto(dr, "nome"),
                Email = Texto(dr, "email"),
                Telefone = Texto(dr, "telefone"),
                Usuario = new Usuario { IdUsuario = (int)dr["id_usuario"] },
                Tipo = new TipoContato { IdTipo = (int)dr["id_tipo"], Tipo = Texto(dr, "tipo") },
                EnderecoC = dr["id_endereco"] == DBNull.Value ? null : new Endereco
                {
                    IdEndereco = (int)dr["id_endereco"],
                    Logradouro = Texto(dr, "logradouro"),
                    Complemento = Texto(dr, "complemento"),
                    Cidade = Texto(dr, "cidade"),
                    Estado = Texto(dr, "estado"),
                    Cep = Texto(dr, "cep")
                }
            };
        }

        // The contact categories.
        public List<TipoContato> Listar()
        {
            return Consultar("SELECT * FROM tipo_contato ORDER BY id_tipo",
                dr => new TipoContato { IdTipo = (int)dr["id_tipo"], Tipo = (string)dr["tipo"] });
        }

        /// <summary>
        /// Expects c.Tipo and c.Usuario to be set. The two inserts run on separate connections with
        /// no transaction, so if the address insert fails, the contact stays saved.
        /// </summary>
        public void Cadastrar(Contato c, Endereco endereco)
        {
            long id = Executar("INSERT INTO contato (nome, email, telefone, id_tipo, id_usuario) VALUES (@nome, @email, @telefone, @tipo, @usuario)",
                ("@nome", c.Nome), ("@email", c.Email), ("@telefone", c.Telefone), ("@tipo", c.Tipo.IdTipo), ("@usuario", c.Usuario.IdUsuario));
            if (endereco != null)
            {
                CadastrarEndereco(endereco, (int)id);
            }
        }

        // A contact has at most one address: saving one again replaces it. Returns the address's id.
        public int CadastrarEndereco(Endereco e, int idContato)
        {
            // When the insert clashes with a unique key, the existing row is updated instead, and
            // LAST_INSERT_ID(id_endereco) makes that row's id the one Executar returns. The result
            // is the address id in both cases, narrowed from long to int.
            return (int)Executar("INSERT INTO endereco (logradouro, complemento, cidade, estado, cep, id_contato) VALUES (@logradouro, @complemento, @cidade, @estado, @cep, @contato) " +
                "ON DUPLICATE KEY UPDATE id_endereco = LAST_INSERT_ID(id_endereco), logradouro = @logradouro, complemento = @complemento, cidade = @cidade, estado = @estado, cep = @cep",
                ("@logradouro", e.Logradouro), ("@complemento", e.Complemento), ("@cidade", e.Cidade), ("@estado", e.Estado), ("@cep", e.Cep), ("@contato", idContato));
        }

        /// <summary>
        /// Both updates match only rows owned by c.Usuario. The address update changes an existing
        /// address only: a contact without one gets no row and saves nothing, whereas
        /// CadastrarEndereco creates one.
        /// </summary>
        public void EditarContato(Endereco e, Contato c)
        {
            Executar("UPDATE contato SET nome = @nome, email = @email, telefone = @telefone, id_tipo = @tipo WHERE id_contato = @id AND id_usuario = @usuario",
                ("@nome", c.Nome), ("@email", c.Email), ("@telefone", c.Telefone), ("@tipo", c.Tipo.IdTipo), ("@id", c.IdContato), ("@usuario", c.Usuario.IdUsuario));
            if (e != null)
            {
                // For another user's contact the subquery gives NULL, and id_contato = NULL
                // matches no row.
                Executar("UPDATE endereco SET logradouro = @logradouro, complemento = @complemento, cidade = @cidade, estado = @estado, cep = @cep " +
                    "WHERE id_contato = (SELECT id_contato FROM contato WHERE id_contato = @id AND id_usuario = @usuario)",
                    ("@logradouro", e.Logradouro), ("@complemento", e.Complemento), ("@cidade", e.Cidade), ("@estado", e.Estado), ("@cep", e.Cep),
                    ("@id", c.IdContato), ("@usuario", c.Usuario.IdUsuario));
            }
        }

        // Deletes the user's own contact only; its address goes with it.
        public void ExcluirContato(int idContato, int idUsuario)
        {
            Executar("DELETE FROM contato WHERE id_contato = @id AND id_usuario = @usuario", ("@id", idContato), ("@usuario", idUsuario));
        }

        public Contato BuscarPorId(int idContato, int idUsuario)
        {
            // Null when the id is unknown or belongs to another user.
            List<Contato> contatos = Consultar(Selecao + " AND c.id_contato = @id AND c.id_usuario = @usuario", Ler, ("@id", idContato), ("@usuario", idUsuario));
            return contatos.Count > 0 ? contatos[0] : null;
        }

        public List<Contato> ListarContatos(int idUsuario)
        {
            return Consultar(Selecao + " AND c.id_usuario = @usuario ORDER BY c.nome", Ler, ("@usuario", idUsuario));
        }

        public List<Contato> BuscarContatosTexto(string texto, int idUsuario)
        {
            // The text is wrapped in % for a contains match, and any % or _ inside it still acts
            // as a wildcard. An empty text gives "%%", which matches each contact whose name,
            // e-mail or phone is not NULL.
            return Consultar(Selecao + " AND c.id_usuario = @usuario AND (c.nome LIKE @texto OR c.email LIKE @texto OR c.telefone LIKE @texto) ORDER BY c.nome", Ler,
                ("@usuario", idUsuario), ("@texto", "%" + texto + "%"));
        }

        // Empty fields and category "0" don't filter.
        public List<Contato> BuscaAvancada(string nome, string email, string telefone, string categoria, string cidade, string estado, int idUsuario)
        {
            // Each filter that is set appends its own condition, while all seven parameters are
            // bound either way. For example, nome "ana" with categoria "0" adds only c.nome LIKE
            // @nome, with @nome = "%ana%".
            string sql = Selecao + " AND c.id_usuario = @usuario";
            if (!string.IsNullOrEmpty(nome)) sql += " AND c.nome LIKE @nome";
            if (!string.IsNullOrEmpty(email)) sql += " AND c.email LIKE @email";
            if (!string.IsNullOrEmpty(telefone)) sql += " AND c.telefone LIKE @telefone";
            if (!string.IsNullOrEmpty(categoria) && categoria != "0") sql += " AND c.id_tipo = @tipo";
            // City and state test the LEFT JOINed address; LIKE on NULL is not true, so once
            // either is set, contacts with no address drop out.
            if (!string.IsNullOrEmpty(cidade)) sql += " AND e.cidade LIKE @cidade";
            if (!string.IsNullOrEmpty(estado)) sql += " AND e.estado LIKE @estado";
            return Consultar(sql + " ORDER BY c.nome", Ler, ("@nome", "%" + nome + "%"), ("@email", "%" + email + "%"), ("@telefone", "%" + telefone + "%"),
                ("@tipo", categoria), ("@cidade", "%" + cidade + "%"), ("@estado", "%" + estado + "%"), ("@usuario", idUsuario));
        }
    }
}
