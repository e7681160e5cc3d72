/*
 * A contact category; contacts refer to it by IdTipo.
 */
namespace DAL.Model
{
    public class TipoContato
    {
        public int IdTipo { get; set; }
        public string Tipo { get; set; }
    }
}
