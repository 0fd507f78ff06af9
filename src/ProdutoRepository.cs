/*
 * Reads the product and price views from whichever Database the inherited DataWorker supplies,
 * mapping each row into a Produto or ProdutoPreco, and runs one update that stamps the change date
 * of products missing from a given ID list. Creating the repository runs the DataWorker
 * constructor, which rebuilds the static database all three methods use, so configuration errors
 * surface there. Each method opens its own connection, does its work synchronously and disposes
 * the connection before its task completes. Failures are rethrown as a plain Exception carrying
 * only the original message.
 */
using AlneVio.Application.Contracts;
using AlneVio.Application.Models;
using AlneVio.Repository.Managers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data;

namespace AlneVio.Repository
{
    /// <summary>
    /// Holds no state of its own; the database it queries is the static one inherited from
    /// DataWorker.
    /// </summary>
    public class ProdutoRepository : DataWorker, IProdutoRepository
    {

        /// <summary>
        /// The body is empty, but the base DataWorker constructor runs first and throws if the
        /// configured database cannot be created.
        /// </summary>
        public ProdutoRepository() { }

        /// <summary>
        /// Returns every row of ADD_EC_PRODUTOS in reader order; an empty view gives an empty list,
        /// never null.
        /// </summary>
        public async Task<List<Produto>> GetProdutos()
        {
            try
            {
                List<Produto> produtoList = new List<Produto>();

                //Abrindo conexão
                using (IDbConnection connection = database.CreateOpenConnection())
                {
                    // The 1 = 1 condition filters nothing, so all rows are read.
                    var query = "SELECT * FROM ADD_EC_PRODUTOS WHERE 1 = 1";

                    using (IDbCommand command = database.CreateCommand(query, connection))
                    {
                        using (IDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Columns are looked up by name, so a renamed or missing column
                                // throws. A database NULL in a text column becomes an empty string
                                // through Convert.ToString, while NULL in any numeric or date
                                // column makes Convert throw and aborts the whole read. Medidas is
                                // also lowercased, so "10X20" is stored as "10x20".
                                var produto = new Produto()
                                {
                                    Id = Convert.ToString(dr["id"]),
                                    GradeProduto = Convert.ToInt64(dr["gradeProduto"]),
                                    GradeCor = Convert.ToString(dr["gradeCor"]),
                                    Atualiza = Convert.ToInt32(dr["atualiza"]),
                                    Descricao = Convert.ToString(dr["descricao"]),
                                    Detalhamento = Convert.ToString(dr["detalhamento"]),
                                    InformacoesAdicionais = Convert.ToString(dr["informacoesAdicionais"]),
                                    CategoriaCodigo = Convert.ToInt32(dr["categoriaCod"]),
                                    CategoriaDescricao = Convert.ToString(dr["categoriaDesc"]),
                                    SubCategoriaCodigo = Convert.ToInt32(dr["subCategoriaCod"]),
                                    SubCategoriaDescricao = Convert.ToString(dr["subCategoriaDesc"]),
                                    SubsubCategoriaCodigo = Convert.ToInt32(dr["subSubCategoriaCod"]),
                                    SubsubCategoriaDescricao = Convert.ToString(dr["subSubCategoriaDesc"]),
                                    NomeCaracteristicaACodigo = Convert.ToInt32(dr["nomecaracteristicaAcod"]),
                                    NomeCaracteristicaADescricao = Convert.ToString(dr["nomecaracteristicaAdesc"]),
                                    NomeCaracteristicaBCodigo = Convert.ToInt32(dr["nomecaracteristicaBcod"]),
                                    NomeCaracteristicaBDescricao = Convert.ToString(dr["nomecaracteristicaBdesc"]),
                                    NomeCaracteristicaCCodigo = Convert.ToInt32(dr["nomecaracteristicaCcod"]),
                                    NomeCaracteristicaCDescricao = Convert.ToString(dr["nomecaracteristicaCdesc"]),
                                    NomeCaracteristicaDCodigo = Convert.ToInt32(dr["nomecaracteristicaDcod"]),
                                    NomeCaracteristicaDDescricao = Convert.ToString(dr["nomecaracteristicaDdesc"]),
                                    NomeCaracteristicaECodigo = Convert.ToInt32(dr["nomecaracteristicaEcod"]),
                                    NomeCaracteristicaEDescricao = Convert.ToString(dr["nomecaracteristicaEdesc"]),
                                    CaracteristicaACodigo = Convert.ToInt32(dr["caracteristicaACod"]),
                                    CaracteristicaADescricao = Convert.ToString(dr["caracteristicaADesc"]),
                                    CaracteristicaBCodigo = Convert.ToInt32(dr["caracteristicasBCod"]),
                                    CaracteristicaBDescricao = Convert.ToString(dr["caracteristicasBDesc"]),
                                    CaracteristicaCCodigo = Convert.ToInt32(dr["caracteristicasCCod"]),
                                    CaracteristicaCDescricao = Convert.ToString(dr["caracteristicasCDesc"]),
                                    CaracteristicaDCodigo = Convert.ToInt32(dr["caracteristicasDCod"]),
                                    CaracteristicaDDescricao = Convert.ToString(dr["caracteristicasDDesc"]),
                                    CaracteristicaECodigo = Convert.ToInt32(dr["caracteristicasECod"]),
                                    CaracteristicaEDescricao = Convert.ToString(dr["caracteristicasEDesc"]),
                                    Cor = Convert.ToString(dr["cor"]),
                                    Tamanho = Convert.ToString(dr["tamanho"]),
                                    Variacao = Convert.ToString(dr["variacao"]),
                                    Referencia = Convert.ToString(dr["referencia"]),
                                    Marca = Convert.ToString(dr["marca"]),
                                    Peso = Convert.ToDecimal(dr["peso"]),
                                    Medidas = Convert.ToString(dr["medidas"]).ToLower(),
                                    Lancamento = Convert.ToInt32(dr["lancamento"]),
                                    Vitrine = Convert.ToInt32(dr["vitrine"]),
                                    Genero = Convert.ToInt32(dr["genero"]),
                                    DataInclusao = Convert.ToDateTime(dr["dataInclusao"]),
                                    Status = Convert.ToInt32(dr["status"]),
                                    EanGtin = Convert.ToString(dr["eangtin"]),
                                    MetaTitle = Convert.ToString(dr["metatitle"]),
                                    MetaKeywords = Convert.ToString(dr["metakeywords"]),
                                    Ncm = Convert.ToString(dr["ncm"]),
                                    NcmOrigem = Convert.ToString(dr["ncmorigem"]),
                                    AtualizaImagem = Convert.ToInt32(dr["atualizaimagem"]),
                                    ImagemA = Convert.ToString(dr["imagemA"]),
                                    ImagemB = Convert.ToString(dr["imagemB"]),
                                    ImagemC = Convert.ToString(dr["imagemC"]),
                                    ImagemD = Convert.ToString(dr["imagemD"]),
                                    ImagemE = Convert.ToString(dr["imagemE"])
                                };

                                produtoList.Add(produto);
                            }
                        }
                    }

                    connection.Close();
                }

                // Completes at once, so all the work above ran synchronously on the caller's
                // thread and the returned task is already finished.
                await Task.CompletedTask;
                return produtoList;

            }
            catch (Exception ex)
            {
                // Only the message survives; the original exception type and stack trace are
                // dropped, so callers see a plain System.Exception.
                throw new System.Exception(ex.Message);
            }

        }

        /// <summary>
        /// Returns every row of ADD_EC_PRODUTO_PRECO with the same connection handling and NULL
        /// rules as GetProdutos.
        /// </summary>
        public async Task<List<ProdutoPreco>> GetProdutoPrecos()
        {
            try
            {
                List<ProdutoPreco> produtoPrecoList = new List<ProdutoPreco>();

                //Abrindo conexão
                using (IDbConnection connection = database.CreateOpenConnection())
                {
                    var query = "SELECT * FROM ADD_EC_PRODUTO_PRECO WHERE 1 = 1";

                    using (IDbCommand command = database.CreateCommand(query, connection))
                    {
                        using (IDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // ManterDesconto and DescontoAVista pass through Convert.ToInt16,
                                // which rounds to the nearest whole number with ties going to the
                                // even one. A discount of 4.5 therefore becomes 4 and 5.5 becomes
                                // 6 before the conversion back to decimal, and a value outside the Int16
                                // range throws OverflowException.
                                var produtoPreco = new ProdutoPreco()
                                {
                                    Id = Convert.ToString(dr["id"]),
                                    PrecoDe = Convert.ToDecimal(dr["precode"]),
                                    PrecoPor = Convert.ToDecimal(dr["precopor"]),
                                    ManterDesconto = Convert.ToInt16(dr["manter_desconto"]),
                                    DescontoAVista = Convert.ToInt16(dr["desconto_avista"]), 
                                };

                                produtoPrecoList.Add(produtoPreco);
                            }
                        }

                        connection.Close();

                    }

                    await Task.CompletedTask;
                    // Returning inside the using still disposes the connection on the way out.
                    return produtoPrecoList;
                }
            }
            catch (Exception ex)
            {
                // Same message-only rewrap as in GetProdutos.
                throw new System.Exception(ex.Message);
            }
        }

        /// <summary>
        /// Sets dataalteracao in caprodutos to the current database time for every product whose ID
        /// appears in ADD_EC_GET_PRODUTOS but not in produtoList; listed products are left
        /// untouched.
        /// </summary>
        public async Task UpdateProdutos(List<int> produtoList)
        {
            try
            {
                string whereIn = "";

                // Builds the IN list text, e.g. [12, 40, 7] gives "12,40,7," with a trailing
                // comma.
                foreach (var item in produtoList)
                {
                    whereIn = whereIn + item.ToString() + ",";
                }

                // Cuts the trailing comma to give "12,40,7". An empty list leaves an empty string,
                // so Substring receives a length of -1 and throws ArgumentOutOfRangeException,
                // which the catch below rewraps.
                whereIn = whereIn.Substring(0, whereIn.Length - 1);

                //Abrindo conexão
                var querySql = $"UPDATE caprodutos SET dataalteracao = sysdate WHERE produto IN(SELECT ID FROM ADD_EC_GET_PRODUTOS WHERE ID NOT IN({whereIn}))";
                // The integer IDs are written into the statement text; sysdate is Oracle's current
                // date and time function.
                using (IDbConnection connection = database.CreateOpenConnection())
                using (IDbCommand command = database.CreateCommand(querySql, connection))
                    command.ExecuteReader().Dispose();

                await Task.CompletedTask;
            }
            catch (Exception ex)
            {
                // Same message-only rewrap as in GetProdutos.
                throw new System.Exception(ex.Message);
            }

        }

    }

}
