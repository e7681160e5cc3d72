/*
 * Gives the data classes three ways to run SQL: Executar for writes, Consultar to map each row
 * into an object, and Tabela to fill a DataTable. Each call opens a fresh connection, builds a
 * command from the named parameters, and disposes both before it returns. Texto turns a database
 * NULL into a null string for the row mappers.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace DAL.Persistence
{
    // Opens a connection per call with the "agenda" connection string of the site's Web.config;
    // every value goes in as a parameter.
    public abstract class Conexao
    {
        /// <summary>
        /// Each (name, value) pair becomes a named parameter; a null value is sent as DBNull.Value,
        /// so the column gets SQL NULL.
        /// </summary>
        private static MySqlCommand Comando(MySqlConnection con, string sql, (string, object)[] parametros)
        {
            MySqlCommand cmd = new MySqlCommand(sql, con);
            foreach (var (nome, valor) in parametros)
            {
                cmd.Parameters.AddWithValue(nome, valor ?? DBNull.Value);
            }
            return cmd;
        }

        private static MySqlConnection AbrirConexao()
        {
            // ConnectionStrings returns null when no entry named agenda is configured, so reading
            // ConnectionString then throws NullReferenceException.
            MySqlConnection con = new MySqlConnection(ConfigurationManager.ConnectionStrings["agenda"].ConnectionString);
            con.Open();
            return con;
        }

        // Runs an INSERT, UPDATE or DELETE and returns the id it inserted, if any.
        protected long Executar(string sql, params (string, object)[] parametros)
        {
            using (MySqlConnection con = AbrirConexao())
            using (MySqlCommand cmd = Comando(con, sql, parametros))
            {
                cmd.ExecuteNonQuery();
                // ContatoDal.CadastrarEndereco relies on this value. Through
                // LAST_INSERT_ID(id_endereco), it holds the existing address id even when ON
                // DUPLICATE KEY UPDATE updates a row instead of inserting one.
                return cmd.LastInsertedId;
            }
        }

        /// <summary>
        /// Calls ler once per row while the reader is still open, so ler must copy what it needs
        /// out of the record; the result is empty when no row matches.
        /// </summary>
        protected List<T> Consultar<T>(string sql, Func<IDataRecord, T> ler, params (string, object)[] parametros)
        {
            List<T> lista = new List<T>();
            using (MySqlConnection con = AbrirConexao())
            using (MySqlCommand cmd = Comando(con, sql, parametros))
            using (MySqlDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    lista.Add(ler(dr));
                }
            }
            return lista;
        }

        protected DataTable Tabela(string sql, params (string, object)[] parametros)
        {
            DataTable tabela = new DataTable();
            using (MySqlConnection con = AbrirConexao())
            using (MySqlCommand cmd = Comando(con, sql, parametros))
            using (MySqlDataReader dr = cmd.ExecuteReader())
            {
                // DataTable.Load takes its columns from the reader, so the SELECT aliases become
                // the column names the reports receive.
                tabela.Load(dr);
            }
            return tabela;
        }

        protected static string Texto(IDataRecord dr, string coluna)
        {
            // The cast throws when the column holds something other than text or NULL.
            object valor = dr[coluna];
            return valor == DBNull.Value ? null : (string)valor;
        }
    }
}
