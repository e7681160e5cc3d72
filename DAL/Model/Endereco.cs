/*
 * A contact's address; it holds no contact id, so ContatoDal passes that id separately when
 * saving.
 */
namespace DAL.Model
{
    public class Endereco
    {
        public int IdEndereco { get; set; }
        public string Logradouro { get; set; }
        public string Complemento { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        public string Cep { get; set; }
    }
}
