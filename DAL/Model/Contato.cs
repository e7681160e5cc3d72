/*
 * One contact as ContatoDal reads it: Usuario carries only the owner's id, and EnderecoC is null
 * when the contact has no address.
 */
namespace DAL.Model
{
    public class Contato
    {
        public int IdContato { get; set; }
        public string Nome { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }
        public Usuario Usuario { get; set; }
        public TipoContato Tipo { get; set; }
        public Endereco EnderecoC { get; set; }
    }
}
