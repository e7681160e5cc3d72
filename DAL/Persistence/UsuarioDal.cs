/*
 * Registers users and checks credentials against the usuario table. Passwords are stored and
 * compared as the exact text given, through a parameterized equality test, and both lookups map
 * matching rows with Ler.
 */
using System.Collections.Generic;
using System.Data;
using DAL.Model;

namespace DAL.Persistence
{
    public class UsuarioDal : Conexao
    {
        /// <summary>
        /// Every column is cast directly, so a NULL nome, email or senha throws while reading.
        /// </summary>
        private static Usuario Ler(IDataRecord dr)
        {
            return new Usuario
            {
                IdUsuario = (int)dr["id_usuario"],
                Nome = (string)dr["nome"],
                Email = (string)dr["email"],
                Senha = (string)dr["senha"]
            };
        }

        public void Cadastrar(Usuario u)
        {
            Executar("INSERT INTO usuario (nome, email, senha) VALUES (@nome, @email, @senha)",
                ("@nome", u.Nome), ("@email", u.Email), ("@senha", u.Senha));
        }

        // True when the e-mail is already taken.
        public bool VerificarLogin(string email)
        {
            // Loads each matching row and counts it; a count above zero means the e-mail is taken.
            return Consultar("SELECT * FROM usuario WHERE email = @email", Ler, ("@email", email)).Count > 0;
        }

        // The user with this e-mail and password, or null.
        public Usuario Autenticar(string email, string senha)
        {
            List<Usuario> usuarios = Consultar("SELECT * FROM usuario WHERE email = @email AND senha = @senha", Ler,
                ("@email", email), ("@senha", senha));
            return usuarios.Count > 0 ? usuarios[0] : null;
        }
    }
}
