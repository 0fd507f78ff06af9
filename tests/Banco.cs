/*
 * Test helper that builds a fresh SQLite database from schema.sql for each instance, points
 * appSettings at it, and runs SQL against it with positional @p values.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Configuration;
using System.IO;
using Xunit;

//Os testes dividem o banco estático do DataWorker, então não correm em paralelo
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlneVio.Repository.Tests
{
    //Banco novo, feito do schema.sql, e appSettings Name e ConnectionString apontando para ele
    public class Banco
    {
        /// <summary>
        /// Default Name, which selects the Oracle side of the repositories.
        /// </summary>
        public const string Oracle = "AlneVio.Repository.Managers.OracleDatabase";

        /// <summary>
        /// A new file for each instance, so each test starts from an empty schema.
        /// </summary>
        private readonly string _arquivo = Path.Combine(AppContext.BaseDirectory, $"alnevio-{Guid.NewGuid():N}.db");

        public Banco(string name = Oracle)
        {
            // Runs first, and this first connection also creates the file that the repositories
            // open later.
            Executar(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            Configurar(name, $"Data Source={_arquivo};User Id=alnevio;Password=alnevio");
        }

        public static void Configurar(string name, string connectionString)
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            var settings = config.AppSettings.Settings;
            // Both keys are removed first, so a null argument leaves that key absent, which
            // DatabaseFactoryTests uses to test missing settings.
            settings.Remove("Name");
            settings.Remove("ConnectionString");
            if (name != null)
                settings.Add("Name", name);
            if (connectionString != null)
                settings.Add("ConnectionString", connectionString);
            config.Save(ConfigurationSaveMode.Modified);
            // Drops the cached section, so the next ConfigurationManager read sees the saved
            // values.
            ConfigurationManager.RefreshSection("appSettings");
        }

        //Valores vão como parâmetros @p0, @p1...
        public void Executar(string sql, params object[] valores)
        {
            Comando(sql, valores, c => c.ExecuteNonQuery());
        }

        public object Valor(string sql, params object[] valores)
        {
            return Comando(sql, valores, c => c.ExecuteScalar());
        }

        private T Comando<T>(string sql, object[] valores, Func<SqliteCommand, T> executar)
        {
            // A connection per call, closed at once, so nothing holds the file between statements.
            using (var conexao = new SqliteConnection($"Data Source={_arquivo}"))
            {
                conexao.Open();
                var comando = new SqliteCommand(sql, conexao);
                for (int i = 0; i < valores.Length; i++)
                    comando.Parameters.AddWithValue($"@p{i}", valores[i] ?? DBNull.Value);
                return executar(comando);
            }
        }
    }
}
