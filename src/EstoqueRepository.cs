using AlneVio.Application.Contracts;
using AlneVio.Application.Models;
using AlneVio.Repository.Managers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace AlneVio.Repository
{
    public class EstoqueRepository : DataWorker, IEstoqueRepository
    {

        public EstoqueRepository() { }

        public async Task<List<Estoque>> GetEstoque()
        {
            try
            {
                //Model a ser retornado por essa função
                List<Estoque> estoqueList = new List<Estoque>();

                //Abre uma nova connection CreateOpenConnection() e protege em using() fazendo com que ela seja destruída no final do using
                using (IDbConnection connection = database.CreateOpenConnection())
                {
                    //Comando SQL que será executado no banco de dados
                    string cmdSql = "SELECT * FROM ADD_EC_ESTOQUE WHERE 1 = 1";

                    //Cria o comando SQL a ser executado utilizando o método CreateCommand(), que tem como parâmetros, a connection previamente aberta
                    //e o comando SQL, e também protege em using() fazendo com que ela seja destruída no final do using
                    using (IDbCommand command = database.CreateCommand(cmdSql, connection))
                    {
                        //Executa o comando SQL e guarda num DataReader para poder fazer um laço nos dados
                        using (IDataReader reader = command.ExecuteReader())
                        {
                            //Faz um laço para pegar todos os dados trazidos pelo comando SQL que foi executado anteriormente e guardado no DataReader
                            while (reader.Read())
                            {
                                Estoque estoque = new Estoque()
                                {
                                    //Guarda o id num long e guarda na variável id do modelo Estoque
                                    Id = Convert.ToInt64(reader["id"]),
                                    Estabelecimento = Convert.ToInt32(reader["estabelecimento"]),
                                    LocalEstoque = Convert.ToInt32(reader["localEstoque"]),
                                    LocalEstoqueDescricao = Convert.ToString(reader["localEstoqueDescricao"]),
                                    QuantidadeEstoque = Convert.ToInt32(reader["quantidadeEstoque"]),
                                    QuantidadeReservas = Convert.ToInt32(reader["quantidadeReservas"]),
                                    QuantidadeDeEstoqueSemReservas = Convert.ToInt32(reader["quantidadeEstoqueSemReservas"]),
                                    Tamanho = Convert.ToString(reader["tamanho"]),
                                    TamanhoDescricao = Convert.ToString(reader["tamanhoDescricao"]),
                                    Acao = Convert.ToInt32(reader["acao"]),
                                    PrazoExtra = Convert.ToInt32(reader["prazoExtra"])
                                };
                                //Adiciona o estoque na lista a ser retornada no final.
                                estoqueList.Add(estoque);
                            }

                        }
                    }
                    connection.Close();
                }

                //Retorna a lista de estoque
                await Task.CompletedTask;
                return estoqueList;
            }
            catch (Exception e)
            {
                //mensagem a ser mostrada caso de erro na consulta
                throw new Exception(e.Message);
            }
        }

    }
}
