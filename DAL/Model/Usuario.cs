/*
 * A registered user; UsuarioDal matches Email and Senha exactly as stored to sign in.
 */
namespace DAL.Model
{
    public class Usuario
    {
        public int IdUsuario { get; set; }
        public string Nome { get; set; }
        public string Email { get; set; }
        public string Senha { get; set; }
    }
}
