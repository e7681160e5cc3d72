/*
 * A task as TarefaDal stores it; User needs only IdUsuario set, which each statement uses to limit
 * rows to the owner.
 */
using System;

namespace DAL.Model
{
    public class Tarefa
    {
        public int IdTarefa { get; set; }
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public DateTime Data { get; set; }
        public string Prioridade { get; set; }
        public Usuario User { get; set; }
    }
}
