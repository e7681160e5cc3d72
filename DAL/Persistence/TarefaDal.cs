/*
 * Stores and queries one user's tasks through the inherited Conexao helpers. Every statement
 * restricts rows to the given user id, and every read maps rows with Ler and returns them in date
 * order. Day filters use the half-open range from a midnight to the next midnight, so a task at
 * any time on the last day is included.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL.Model;

namespace DAL.Persistence
{
    public class TarefaDal : Conexao
    {
        /// <summary>
        /// Data is cast straight to DateTime, so a NULL data column throws here; the text columns
        /// go through Texto and may be null.
        /// </summary>
        private static Tarefa Ler(IDataRecord dr)
        {
            return new Tarefa
            {
                IdTarefa = (int)dr["id_tarefa"],
                Titulo = Texto(dr, "titulo"),
                Descricao = Texto(dr, "descricao"),
                Data = (DateTime)dr["data"],
                Prioridade = Texto(dr, "prioridade"),
                User = new Usuario { IdUsuario = (int)dr["id_usuario"] }
            };
        }

        /// <summary>
        /// Expects t.User to be set; the new id that Executar returns is discarded, so t.IdTarefa
        /// is not filled in.
        /// </summary>
        public void CadastrarTarefa(Tarefa t)
        {
            Executar("INSERT INTO tarefa (titulo, descricao, data, prioridade, id_usuario) VALUES (@titulo, @descricao, @data, @prioridade, @usuario)",
                ("@titulo", t.Titulo), ("@descricao", t.Descricao), ("@data", t.Data), ("@prioridade", t.Prioridade), ("@usuario", t.User.IdUsuario));
        }

        // Updates the task only when it is its user's (t.User).
        public void EditarTarefa(Tarefa t)
        {
            Executar("UPDATE tarefa SET titulo = @titulo, descricao = @descricao, data = @data, prioridade = @prioridade WHERE id_tarefa = @id AND id_usuario = @usuario",
                ("@titulo", t.Titulo), ("@descricao", t.Descricao), ("@data", t.Data), ("@prioridade", t.Prioridade), ("@id", t.IdTarefa), ("@usuario", t.User.IdUsuario));
        }

        public void ExcluirTarefa(int id, int idUsuario)
        {
            // An unknown task id, or one belonging to another user, deletes nothing and raises no
            // error.
            Executar("DELETE FROM tarefa WHERE id_tarefa = @id AND id_usuario = @usuario", ("@id", id), ("@usuario", idUsuario));
        }

        public Tarefa BuscarTarefaId(int id, int idUsuario)
        {
            // Null when the task does not exist or is not this user's.
            List<Tarefa> tarefas = Consultar("SELECT * FROM tarefa WHERE id_tarefa = @id AND id_usuario = @usuario", Ler, ("@id", id), ("@usuario", idUsuario));
            return tarefas.Count > 0 ? tarefas[0] : null;
        }

        public List<Tarefa> ListarProximasTarefas(int idUsuario)
        {
            // Compares against the server clock's current time, so tasks from earlier today are
            // left out while later ones stay.
            return Consultar("SELECT * FROM tarefa WHERE id_usuario = @usuario AND data >= @agora ORDER BY data", Ler,
                ("@usuario", idUsuario), ("@agora", DateTime.Now));
        }

        public List<Tarefa> ListarTarefasDia(DateTime data, int idUsuario)
        {
            // For a data of 14:30 on some day, @inicio is 00:00 of that day and @fim is 00:00 of
            // the next, so a task at 23:59 is in and one at the next midnight is not.
            return Consultar("SELECT * FROM tarefa WHERE id_usuario = @usuario AND data >= @inicio AND data < @fim ORDER BY data", Ler,
                ("@usuario", idUsuario), ("@inicio", data.Date), ("@fim", data.Date.AddDays(1)));
        }

        public List<Tarefa> BuscarTarefaTexto(string texto, int idUsuario)
        {
            // Any % or _ in texto acts as a wildcard; an empty texto matches each task whose title
            // or description is not NULL.
            return Consultar("SELECT * FROM tarefa WHERE id_usuario = @usuario AND (titulo LIKE @texto OR descricao LIKE @texto) ORDER BY data", Ler,
                ("@usuario", idUsuario), ("@texto", "%" + texto + "%"));
        }

        // Empty texts and unset dates (DateTime.MinValue) don't filter; the end date takes its whole day.
        public List<Tarefa> BuscaAvancada(string titulo, string descricao, DateTime dtini, DateTime dtfim, string prioridade, int idUsuario)
        {
            // Each filter that is set appends its own condition, while all six parameters are
            // bound either way.
            string sql = "SELECT * FROM tarefa WHERE id_usuario = @usuario";
            if (!string.IsNullOrEmpty(titulo)) sql += " AND titulo LIKE @titulo";
            if (!string.IsNullOrEmpty(descricao)) sql += " AND descricao LIKE @descricao";
            if (dtini != DateTime.MinValue) sql += " AND data >= @inicio";
            // @fim is the midnight after dtfim's day; a dtfim at 10:00 gives 00:00 of the next
            // day, so tasks late on the end day still match.
            if (dtfim != DateTime.MinValue) sql += " AND data < @fim";
            // Priority must match exactly, unlike the LIKE text filters.
            if (!string.IsNullOrEmpty(prioridade)) sql += " AND prioridade = @prioridade";
            return Consultar(sql + " ORDER BY data", Ler, ("@titulo", "%" + titulo + "%"), ("@descricao", "%" + descricao + "%"),
                ("@inicio", dtini.Date), ("@fim", dtfim.Date.AddDays(1)), ("@prioridade", prioridade), ("@usuario", idUsuario));
        }
    }
}
