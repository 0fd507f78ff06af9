/*
 * Checks how repository constructors pick a database from appSettings: missing or unknown settings
 * throw, and the SqlDatabase name selects the SQL Server side.
 */
using AlneVio.Repository.Managers;
using System;
using System.Threading.Tasks;
using Xunit;

namespace AlneVio.Repository.Tests
{
    public class DatabaseFactoryTests
    {
        /// <summary>
        /// The three cases are a missing ConnectionString, a missing Name, and a Name with no
        /// matching class; each message is checked only as a prefix.
        /// </summary>
        [Theory]
        [InlineData(Banco.Oracle, null, "Database not defined in ConnectionStrings of appsettings.json.")]
        [InlineData(null, "Data Source=alnevio.db", "Name not defined in ConnectionStrings of appsettings.json.")]
        [InlineData("AlneVio.Repository.Managers.MySqlDatabase", "Data Source=alnevio.db", "Error instantiating database AlneVio.Repository.Managers.MySqlDatabase. ")]
        public void CreateDatabase_FalhaSemConfiguracaoValida(string name, string connectionString, string mensagem)
        {
            Banco.Configurar(name, connectionString);

            // Assert.Throws needs exactly Exception, not a subtype of it.
            var erro = Assert.Throws<Exception>(() => new EstoqueRepository());

            Assert.StartsWith(mensagem, erro.Message);
        }

        [Fact]
        public async Task SqlDatabase_LePeloLadoSqlServer()
        {
            var banco = new Banco("AlneVio.Repository.Managers.SqlDatabase");
            banco.Executar("INSERT INTO ADD_EC_ESTOQUE VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                9002, 1, 20, "Loja", 4, 0, 4, "P", "Pequeno", 1, 0);

            var estoque = Assert.Single(await new EstoqueRepository().GetEstoque());

            // Constructing a repository sets the static DataWorker.database, which all the tests
            // share.
            Assert.IsType<SqlDatabase>(DataWorker.database);
            Assert.Equal(9002L, estoque.Id);
        }
    }
}
