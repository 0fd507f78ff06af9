using AlneVio.Application.Contracts;
using AlneVio.Application.Models;
using AlneVio.Repository.Managers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading.Tasks;

namespace AlneVio.Repository
{
    public class NotaFiscalRepository : DataWorker, INotaFiscalRepository
    {
        public async Task<List<NotaFiscal>> GetNFs()
        {
            //Model a ser retornado por essa função
            List<NotaFiscal> nfList = new List<NotaFiscal>();

            try
            {
                //Abre uma nova connection CreateOpenConnection() e protege em using() fazendo com que ela seja destruída no final do using
                using (IDbConnection connection = database.CreateOpenConnection())
                {
                    //Comando SQL que será executado no banco de dados
                    string cmdSql = "SELECT * FROM ADD_EC_FATURAMENTO WHERE ENVIADO = 0";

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
                                string nfStatus = Convert.ToString(reader["status_pedido"]);
                                int statusPedido = 0;
                                switch (nfStatus)
                                {
                                    case "Transporte":
                                        statusPedido = 17; //NF gerada
                                        break;
                                    case "Faturado":
                                        statusPedido = 9; //Faturado
                                        break;
                                    default:
                                        statusPedido = 9; //Por Padrão faturado
                                        break;
                                }

                                //PARSE PARA MUDAR O FORMATO DA DATA COM BASE NA CULTURA
                                string inputDate = Convert.ToString(reader["data_emissao"]);

                                NotaFiscal nf = new NotaFiscal
                                {
                                    Pedido = Convert.ToInt64(reader["codigo_pedido"]),
                                    Numero = Convert.ToString(reader["numero_nf"]),
                                    Serie = Convert.ToInt32(reader["serie_nf"]),
                                    Chave = Convert.ToString(reader["chave_nf"]),
                                    NfeXml = Convert.ToString(reader["xml_nf"]),
                                    Link = "[DEFAULT]",
                                    Data = DateTime.ParseExact(inputDate, "dd/MM/yy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"),
                                    StatusPedido = statusPedido
                                };

                                //Adiciona a nf na lista a ser retornada no final.
                                nfList.Add(nf);
                            }
                        }
                    }
                    connection.Close();
                }

                //Retorna a lista de nf
                await Task.CompletedTask;
                return nfList;
            }
            catch (Exception e)
            {
                //Mensagem a ser mostrada caso de erro na consulta.
                throw new Exception(e.Message);
            }
        }

        public bool SaveNFStatus(long id)
        {
            try
            {
                //Comando SQL que será executado no banco de dados
                string cmdSql = "UPDATE ADD_EC_FATURAMENTO SET ENVIADO = 1 WHERE CODIGO_PEDIDO = " + "'" + id.ToString() + "'";

                //Abre uma nova connection CreateOpenConnection()
                using IDbConnection connection = database.CreateOpenConnection();

                //Cria o comando SQL a ser executado utilizando o método CreateCommand(), que tem como parâmetros, a connection previamente aberta e o comando SQL
                //e executa o comando SQL.
                using IDbCommand command = database.CreateCommand(cmdSql, connection);
                var exec = command.ExecuteNonQuery();

                //Fecha a connection.
                connection.Close();

                if (exec > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool SaveOrderStatus(long orderId)
        {
            try
            {
                //Comando SQL que será executado no banco de dados
                string cmdSql = "UPDATE ADD_EC_FATURAMENTO SET STATUS_PEDIDO ='Entregue' WHERE ENVIADO = 1 AND CODIGO_PEDIDO = " + "'" + orderId.ToString() + "'";

                //Abre uma nova connection CreateOpenConnection()
                using IDbConnection connection = database.CreateOpenConnection();

                //Cria o comando SQL a ser executado utilizando o método CreateCommand(), que tem como parâmetros, a connection previamente aberta e o comando SQL
                //e executa o comando SQL.
                using IDbCommand command = database.CreateCommand(cmdSql, connection);
                var exec = command.ExecuteNonQuery();

                //Fecha a connection.
                connection.Close();

                if (exec > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
