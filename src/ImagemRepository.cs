using AlneVio.Application.Contracts;
using AlneVio.Application.Core;
using AlneVio.Application.Models;
using AlneVio.Repository.Managers;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;

namespace AlneVio.Repository
{
    public class ImagemRepository : DataWorker, IImagemRepository
    {
        public async Task<List<List<Imagem>>> GetImagens()
        {
            List<List<Imagem>> imagens = new List<List<Imagem>>();

            try
            {
                //Abre uma nova connection CreateOpenConnection() e protege em using() fazendo com que ela seja destruída no final do using
                using (IDbConnection connection = database.CreateOpenConnection())
                {
                    //Comando SQL que será executado no banco de dados
                    string cmdSql = "SELECT ID, GRADECOR, GRADETAMANHO, OPCAO, IMAGEMA, IMAGEMB, IMAGEMC, IMAGEMD, IMAGEME FROM ADD_EC_PRODUTO_IMAGEM WHERE ATUALIZAIMAGEM = 1";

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
                                List<Imagem> lista = new List<Imagem>();

                                string colunas = "abcde";

                                //Percorre o registro colocando cada imagem em um imagem distinta.
                                for (int x = 0; x < colunas.Length; x++)
                                {
                                    char c = colunas[x];

                                    //Ignora se a coluna atual esta null ou vazia.
                                    if (string.IsNullOrWhiteSpace(Convert.ToString(reader[$"IMAGEM{c}"])))
                                        continue;

                                    string url = Convert.ToString(reader[$"IMAGEM{c}"]);

                                    int opcao = Convert.ToInt32(reader["OPCAO"]);

                                    //Somente opção 1 e 2
                                    if (opcao == 1 || opcao == 2)
                                    {

                                        //Transforma a imagem em Base64 caso esta seja no caminho físico e não no servidor.
                                        if (opcao == 2)
                                        {
                                            url = PathToBase64(url);

                                            //Caso o arquivo não possa ser lido ele ignora essa imagem.
                                            if (url == null)
                                                continue;
                                        }
                                        //Pega o link da imagem caso esta seja do servidor e não no caminho físico.
                                        else if (opcao == 1)
                                        {
                                            url = Convert.ToString(reader[$"IMAGEM{c}"]);

                                            //Caso esta null ele ignora esse registro.
                                            if (url == null)
                                                continue;
                                        }
                                        else
                                        {
                                            continue;
                                        }

                                        Imagem imagem = new Imagem()
                                        {
                                            Codigo = Convert.ToString(reader["ID"]),
                                            Variacao = Convert.ToString(reader["GRADECOR"]),
                                            CodigoTamanho = Convert.ToString(reader["GRADETAMANHO"]),
                                            Posicao = lista.Count + 1,
                                            Opcao = opcao,
                                            Url = url
                                        };
                                        //Adiciona a imagem na lista a ser retornada no final.
                                        lista.Add(imagem);
                                    }
                                }
                                if (lista.Count > 0)
                                {
                                    imagens.Add(lista);
                                }

                            }
                        }
                    }
                    connection.Close();
                }

                //Retorna a lista de imagens
                await Task.CompletedTask;
                return imagens;
            }
            catch (Exception e)
            {
                //mensagem a ser mostrada caso de erro na consulta
                throw new Exception(e.Message);
            }
        }

        public string PathToBase64(string path)
        {
            try
            {
                return Convert.ToBase64String(File.ReadAllBytes(path));
            }
            catch (Exception ex)
            {
                Log.AddLog($"Erro ao tentar enviar imagem: {ex}");
                return null;
            }
        }

    }
}
