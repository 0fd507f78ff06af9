/*
 * Copies order data held in in-memory lists into Oracle staging tables, one row per SQL statement.
 * SavePedidos is the entry point: it walks the orders first, marking delivered ones in the invoice
 * table through NotaFiscalRepository, then either refreshes the status of an order already staged
 * (PedidoJaExiste followed by UpdatePedidoStatus) or inserts it. Afterwards it inserts items,
 * clients, delivery data, transactions and transport data, in that order. Every insert carries a
 * NOT EXISTS guard keyed on the order code, so feeding the same batch again adds no duplicate
 * rows.
 */
using AlneVio.Application.Contracts;
using AlneVio.Application.Models;
using AlneVio.Application.Services;
using AlneVio.Repository.Managers;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace AlneVio.Repository
{
    /// <summary>
    /// Keeps no state of its own. Connection settings come from the database member inherited from
    /// DataWorker, which is used both as a connection factory (CreateOpenConnection, CreateCommand)
    /// and as a source of a raw ConnectionString for direct OracleConnection use.
    /// </summary>
    public class PedidoRepository : DataWorker, IPedidoRepository
    {

        /// <summary>
        /// Does no setup here; the inherited database member must already be ready when the base
        /// class has been constructed, since every method uses it directly.
        /// </summary>
        public PedidoRepository() { }


        /// <summary>
        /// Writes six lists that are related only through their order codes. They are processed one
        /// after another and never cross-checked, so an item whose order is not in listPedido is
        /// still inserted. None of the lists may be null, since foreach over a null list throws and
        /// the whole call fails. All work runs synchronously, so the returned task is already
        /// complete when the method returns.
        /// </summary>
        public async Task SavePedidos(List<Pedido> listPedido, List<Item> listItem, List<Cliente> listCliente, List<DadosEntrega> listDadosEntrega, List<DadosTransacao> listTransacao, List<DadosTransporte> listDadosTransporte)
        {

            // No transaction spans these loops. Each statement runs on its own connection and is
            // kept as soon as it executes, so if one row fails, the rows written before it stay in
            // the tables and the rest of the batch is not attempted.
            try
            {
                // Created once and reused for every transaction row below, where it records the
                // INSERT text.
                LogDesempenho logDesempenho = new LogDesempenho();

                foreach (Pedido pedido in listPedido)
                {

                    // Lowering first makes the match ignore case, so "Entregue" and "ENTREGUE"
                    // both qualify. A null status throws here, and the outer catch then ends the
                    // whole batch.
                    if (pedido.DescricaoLojaStatusPedido.ToLower() == "entregue")
                    {
                        // The invoice update only touches a row already marked as sent (ENVIADO =
                        // 1). Its true/false result is discarded, so an order with no sent invoice
                        // passes without notice. This step runs before the staging check, whether
                        // the order is new or already known.
                        NotaFiscalRepository notaFiscalRepository = new NotaFiscalRepository();
                        notaFiscalRepository.SaveOrderStatus(pedido.CodigoPedido);
                    }

                    // One lookup per order decides between update and insert. For a known order
                    // only three status columns are refreshed and every other field of the
                    // incoming Pedido is left unwritten. For example, an order already staged with
                    // an older status that now arrives as Entregue only gets its status text,
                    // status code and transaction status changed.
                    if (PedidoJaExiste(pedido.CodigoPedido))
                    {
                        UpdatePedidoStatus(pedido.CodigoPedido, pedido.DescricaoLojaStatusPedido,
                            pedido.CodigoStatusPedido, pedido.StatusTransacao);
                    }
                    else
                    {
                        //Comando SQL que será executado no banco de dados
                        string cmdSql = "INSERT INTO temp_ec_pedidos " +
                        "SELECT :codigoPedido, :data, :dataUltimaAtualizacao, :codigoFormaPagamento, :nomeFormaPagamento, " +
                                    ":lojaVenda, :nomeLojaPagamento, :codigoStatusPedido, :descricaoLojaStatusPedido, " +
                                    ":descricaoClienteStatusPedido, :statusTransacao, :pagamentoEfetuado, :parcelas, " +
                                    ":valorAcrescimo, :valorParcial, :valorTotal, :valorFrete, :valorPresente, " +
                                    ":valorTaxaGateway, :formaPagamentoSistemaPagamento, :descontoBonus, :descontoPontos, " +
                                    ":descontoVlrCompra, :descontoNumPedidos, :descontoCupom, :clearSaleScore, " +
                                    ":codigoCupomDesconto, :descontoTotal, :clienteIp, :quantidadeDeItens, " +
                                    ":separadoPorUsuario, :dataSeparado, :navegador, :navegadorVersao, " +
                                    ":sistemaOperacional, :mobile, :meioAmbiente, :pagamentoVencBoleto, :importado, " +
                                    ":campanhaId, :campanhaIdent, :pagamentoIdentificador, :codigoRevendedor, " +
                                    ":pedidoTroca, :numeroPedidoTroca " +
                                    "FROM DUAL " +
                                    "WHERE NOT EXISTS " +
                                    "(SELECT CODIGO_PEDIDO FROM TEMP_EC_PEDIDOS WHERE CODIGO_PEDIDO = :codigoPedido)";

                        // The statement uses INSERT ... SELECT FROM DUAL WHERE NOT EXISTS, so it
                        // inserts nothing when a row with this order code is already present. This
                        // adds a second guard after the lookup. A fresh OracleConnection is built
                        // from the raw connection string instead of through CreateOpenConnection,
                        // and the using block closes it after this one order.
                        using (var conn = new OracleConnection(database.ConnectionString))
                        {
                            conn.Open();
                            using (var cmd = new OracleCommand(cmdSql, conn))
                            {
                                // Binding by name is needed because :codigoPedido appears twice in
                                // the statement. With positional binding, which is the default,
                                // each occurrence would need its own parameter in placeholder
                                // order.
                                cmd.BindByName = true;
                                // Every value is turned into text before binding, so the column
                                // types decide how Oracle reads each one back. The order of these
                                // Add calls does not matter because binding is by name.
                                cmd.Parameters.Add("codigoPedido", pedido.CodigoPedido.ToString());
                                cmd.Parameters.Add("data", Convert.ToString(pedido.Data));
                                cmd.Parameters.Add("dataUltimaAtualizacao", Convert.ToString(pedido.DataUltimaAtualizacao));
                                cmd.Parameters.Add("codigoFormaPagamento", Convert.ToString(pedido.CodigoFormaPagamento));
                                cmd.Parameters.Add("nomeFormaPagamento", Convert.ToString(pedido.NomeFormaPagamento));
                                cmd.Parameters.Add("lojaVenda", Convert.ToString(pedido.LojaVenda));
                                cmd.Parameters.Add("nomeLojaPagamento", Convert.ToString(pedido.NomeLojaPagamento));
                                cmd.Parameters.Add("codigoStatusPedido", pedido.CodigoStatusPedido.ToString());
                                cmd.Parameters.Add("descricaoLojaStatusPedido", Convert.ToString(pedido.DescricaoLojaStatusPedido));
                                cmd.Parameters.Add("descricaoClienteStatusPedido", Convert.ToString(pedido.DescricaoClienteStatusPedido));
                                cmd.Parameters.Add("statusTransacao", Convert.ToString(pedido.StatusTransacao));
                                cmd.Parameters.Add("pagamentoEfetuado", Convert.ToString(pedido.PagamentoEfetuado));
                                cmd.Parameters.Add("parcelas", pedido.Parcelas.ToString());
                                cmd.Parameters.Add("valorAcrescimo", pedido.ValorAcrescimo.ToString());
                                cmd.Parameters.Add("valorParcial", pedido.ValorParcial.ToString());
                                cmd.Parameters.Add("valorTotal", pedido.ValorTotal.ToString());
                                cmd.Parameters.Add("valorFrete", pedido.ValorFrete.ToString());
                                cmd.Parameters.Add("valorPresente", pedido.ValorPresente.ToString());
                                cmd.Parameters.Add("valorTaxaGateway", Convert.ToString(pedido.ValorTaxaGateway));
                                cmd.Parameters.Add("formaPagamentoSistemaPagamento", Convert.ToString(pedido.FormaPagamentoSistemaPagamento));
                                cmd.Parameters.Add("descontoBonus", pedido.DescontoBonus.ToString());
                                cmd.Parameters.Add("descontoPontos", pedido.DescontoPontos.ToString());
                                cmd.Parameters.Add("descontoVlrCompra", pedido.DescontoVlrCompra.ToString());
                                cmd.Parameters.Add("descontoNumPedidos", pedido.DescontoNumPedidos.ToString());
                                cmd.Parameters.Add("descontoCupom", pedido.DescontoCupom.ToString());
                                cmd.Parameters.Add("clearSaleScore", Convert.ToString(pedido.ClearSaleScore));
                                cmd.Parameters.Add("codigoCupomDesconto", Convert.ToString(pedido.CodigoCupomDesconto));
                                cmd.Parameters.Add("descontoTotal", pedido.DescontoTotal.ToString());
                                cmd.Parameters.Add("clienteIp", Convert.ToString(pedido.ClienteIp));
                                cmd.Parameters.Add("quantidadeDeItens", Convert.ToString(pedido.QuantidadeDeItens));
                                cmd.Parameters.Add("separadoPorUsuario", Convert.ToString(pedido.SeparadoPorUsuario));
                                cmd.Parameters.Add("dataSeparado", Convert.ToString(pedido.DataSeparado));
                                cmd.Parameters.Add("navegador", Convert.ToString(pedido.Navegador));
                                cmd.Parameters.Add("navegadorVersao", Convert.ToString(pedido.NavegadorVersao));
                                cmd.Parameters.Add("sistemaOperacional", Convert.ToString(pedido.SistemaOperacional));
                                cmd.Parameters.Add("mobile", pedido.Mobile.ToString());
                                cmd.Parameters.Add("meioAmbiente", pedido.MeioAmbiente.ToString());
                                cmd.Parameters.Add("pagamentoVencBoleto", Convert.ToString(pedido.PagamentoVencBoleto));
                                cmd.Parameters.Add("importado", pedido.Importado.ToString());
                                cmd.Parameters.Add("campanhaId", pedido.CampanhaId.ToString());
                                cmd.Parameters.Add("campanhaIdent", Convert.ToString(pedido.CampanhaIdent));
                                cmd.Parameters.Add("pagamentoIdentificador", Convert.ToString(pedido.PagamentoIdentificador));
                                cmd.Parameters.Add("codigoRevendedor", Convert.ToString(pedido.CodigoRevendedor));
                                cmd.Parameters.Add("pedidoTroca", Convert.ToString(pedido.PedidoTroca));
                                cmd.Parameters.Add("numeroPedidoTroca", Convert.ToString(pedido.NumeroPedidoTroca));

                                // ExecuteReader runs the INSERT. The reader is disposed at once
                                // because the statement returns no rows. The number of rows
                                // inserted is never read, so a skipped duplicate looks the same to
                                // this code as a newly inserted order.
                                cmd.ExecuteReader().Dispose();
                            }
                        }
                    }

                }

                // Items are guarded by the pair of order code and item code. One order can
                // therefore hold many items, but the same item code is stored only once per order.
                // Unlike the order fields, values here are bound as they are, not converted to
                // strings first.
                foreach (Item item in listItem)
                {

                    //Comando SQL que será executado no banco de dados
                    string cmdSql = @"INSERT INTO temp_ec_itens 
                                            SELECT 
                                            :codigo, 
                                            :produtoCodigo,
                                            :produtoCodigoCor,
                                            :produtoCodigoTamanho, 
                                            :qtd, 
                                            :cor,
                                            :tamanho,
                                            :nomeLoja,
                                            :codLoja,
                                            :valor,
                                            :valorPago,
                                            :prazoEntregaExtra,
                                            :nfeNcm,
                                            :nfeOrigem,
                                            :peso, 
                                            :presente,
                                            :preVenda,
                                            :personalizacao,
                                            :dataEnvioPreVenda, 
                                            :descricao, 
                                            :idMarketplaceItem, 
                                            :codigoPedido
                                            FROM DUAL 
                                            WHERE NOT EXISTS 
                                            (SELECT CODIGO FROM temp_ec_itens WHERE CODIGO_PEDIDO = :codigoPedido AND CODIGO = :codigo)";

                    // Uses the same per-row connection as for orders. BindByName matters again
                    // because both :codigoPedido and :codigo occur twice in the statement.
                    using (var conn = new OracleConnection(database.ConnectionString))
                    {
                        conn.Open();
                        using (var cmd = new OracleCommand(cmdSql, conn))
                        {
                            cmd.BindByName = true;
                            cmd.Parameters.Add("codigo", item.Codigo);
                            cmd.Parameters.Add("produtoCodigo", item.ProdutoCodigo);
                            cmd.Parameters.Add("produtoCodigoCor", item.ProdutoCodigoCor);
                            cmd.Parameters.Add("produtoCodigoTamanho", item.ProdutoCodigoTamanho);
                            cmd.Parameters.Add("qtd", item.Qtd);
                            cmd.Parameters.Add("cor", item.Cor);
                            cmd.Parameters.Add("tamanho", item.Tamanho);
                            cmd.Parameters.Add("nomeLoja", item.NomeLoja);
                            cmd.Parameters.Add("codLoja", item.CodLoja);
                            cmd.Parameters.Add("valor", item.Valor);
                            cmd.Parameters.Add("valorPago", item.ValorPago);
                            cmd.Parameters.Add("prazoEntregaExtra", item.PrazoEntregaExtra);
                            cmd.Parameters.Add("nfeNcm", item.NfeNcm);
                            cmd.Parameters.Add("nfeOrigem", item.NfeOrigem);
                            cmd.Parameters.Add("peso", item.Peso);
                            cmd.Parameters.Add("presente", item.Presente);
                            cmd.Parameters.Add("preVenda", item.PreVenda);
                            cmd.Parameters.Add("personalizacao", item.Personalizacao);
                            cmd.Parameters.Add("dataEnvioPreVenda", item.DataEnvioPreVenda);
                            cmd.Parameters.Add("descricao", item.Descricao);
                            cmd.Parameters.Add("idMarketplaceItem", item.IdMarketplaceItem);
                            cmd.Parameters.Add("codigoPedido", item.CodigoPedido);

                            // Runs the INSERT and discards the empty reader; whether the guard
                            // skipped the row is not checked.
                            cmd.ExecuteReader().Dispose();
                        }
                    }

                }

                // Only one client row is kept per order. The guard checks the order code alone, so
                // a second Cliente with the same CodigoPedido later in the list is skipped, and
                // the first one wins.
                foreach (Cliente cliente in listCliente)
                {

                    //Comando SQL que será executado no banco de dados
                    string cmdSql = @"INSERT INTO TEMP_EC_CLIENTE 
                                            SELECT :CODIGO, :NOME, :TELEFONERESIDENCIAL, 
                                            :TELEFONECELULAR, :TELEFONECOMERCIAL, :CPFCNPJ, 
                                            :INSCRICAOESTADUAL, :EMAIL, :DATANASC, :CODIGOPEDIDO 
                                            FROM DUAL WHERE NOT EXISTS 
                                            (SELECT CODIGO_PEDIDO FROM temp_ec_cliente WHERE CODIGO_PEDIDO = :CODIGOPEDIDO)";

                    // Opens one connection per client row and closes it when the block ends.
                    using (var conn = new OracleConnection(database.ConnectionString))
                    {
                        conn.Open();
                        using (var cmd = new OracleCommand(cmdSql, conn))
                        {
                            cmd.BindByName = true;
                            cmd.Parameters.Add("codigo", cliente.Codigo);
                            cmd.Parameters.Add("nome", cliente.Nome);
                            cmd.Parameters.Add("telefoneResidencial", cliente.TelefoneResidencial);
                            cmd.Parameters.Add("telefoneCelular", cliente.TelefoneCelular);
                            cmd.Parameters.Add("telefoneComercial", cliente.TelefoneComercial);
                            cmd.Parameters.Add("cpfCnpj", cliente.CpfCnpj);
                            cmd.Parameters.Add("inscricaoEstadual", cliente.InscricaoEstadual);
                            cmd.Parameters.Add("email", cliente.Email);
                            cmd.Parameters.Add("dataNasc", cliente.DataNasc);
                            cmd.Parameters.Add("codigoPedido", cliente.CodigoPedido);

                            cmd.ExecuteReader().Dispose();
                        }
                    }

                }

                // Delivery data follows the client pattern: at most one row per order code, and
                // later entries for the same order are ignored. The values are bound as they are,
                // without string conversion.
                foreach (DadosEntrega dadosEntrega in listDadosEntrega)
                {

                    //Comando SQL que será executado no banco de dados
                    string cmdSql = @"INSERT INTO temp_ec_dados_entrega
                                            SELECT :NOME, :RG, :ENDERECO, :NUMERO, 
                                            :COMPLEMENTO, :INSTRUCOES, :BAIRRO, 
                                            :CEP, :CIDADE, :ESTADO, :EMAIL, 
                                            :TELEFONERESIDENCIAL, :TELEFONECELULAR, 
                                            :TELEFONECOMERCIAL, :CODIGOPEDIDO
                                            FROM DUAL 
                                            WHERE NOT EXISTS 
                                            (SELECT CODIGO_PEDIDO FROM temp_ec_dados_entrega WHERE CODIGO_PEDIDO = :CODIGOPEDIDO)";

                    // Opens one connection per delivery row and closes it when the block ends.
                    using (var conn = new OracleConnection(database.ConnectionString))
                    {
                        conn.Open();
                        using (var cmd = new OracleCommand(cmdSql, conn))
                        {
                            cmd.BindByName = true;
                            cmd.Parameters.Add("nome", dadosEntrega.Nome);
                            cmd.Parameters.Add("rg", dadosEntrega.Rg);
                            cmd.Parameters.Add("endereco", dadosEntrega.Endereco);
                            cmd.Parameters.Add("numero", dadosEntrega.Numero);
                            cmd.Parameters.Add("complemento", dadosEntrega.Complemento);
                            cmd.Parameters.Add("instrucoes", dadosEntrega.Instrucoes);
                            cmd.Parameters.Add("bairro", dadosEntrega.Bairro);
                            cmd.Parameters.Add("cep", dadosEntrega.Cep);
                            cmd.Parameters.Add("cidade", dadosEntrega.Cidade);
                            cmd.Parameters.Add("estado", dadosEntrega.Estado);
                            cmd.Parameters.Add("email", dadosEntrega.Email);
                            cmd.Parameters.Add("telefoneResidencial", dadosEntrega.TelefoneResidencial);
                            cmd.Parameters.Add("telefoneCelular", dadosEntrega.TelefoneCelular);
                            cmd.Parameters.Add("telefoneComercial", dadosEntrega.TelefoneComercial);
                            cmd.Parameters.Add("codigoPedido", dadosEntrega.CodigoPedido);

                            cmd.ExecuteReader().Dispose();
                        }
                    }

                }

                // Transactions are also limited to one row per order code. Their values are
                // converted to text before binding, like the order fields.
                foreach (DadosTransacao dadosTransacao in listTransacao)
                {

                    //Comando SQL que será executado no banco de dados
                    string cmdSql = "INSERT INTO temp_ec_transacao " +
                        "SELECT :data, :codFormaPagamento, :formaPagamento, :parcelas, :gateway, :valorTotal, " +
                        ":vencimentoBoleto, :mensagemRetorno, :codigoRetorno, :numAutorizacao, :numTransacao, " +
                        ":ident, :adquirente, :numCompVenda, :dataPagamento, :dataAprovacao, " +
                        ":identificadorConta, :nomeConta, :codigoPedido " +
                        "FROM DUAL " +
                        "WHERE NOT EXISTS " +
                        "(SELECT CODIGO_PEDIDO FROM temp_ec_transacao WHERE CODIGO_PEDIDO = :codigoPedido)";

                    // Logs the SQL text once per transaction row. The text holds only
                    // placeholders, so bound values such as amounts or authorization numbers do
                    // not reach the log.
                    logDesempenho.LogAnyString(cmdSql);

                    // Opens one connection per transaction row and closes it when the block ends.
                    using (var conn = new OracleConnection(database.ConnectionString))
                    {
                        conn.Open();
                        using (var cmd = new OracleCommand(cmdSql, conn))
                        {
                            cmd.BindByName = true;
                            cmd.Parameters.Add("data", Convert.ToString(dadosTransacao.Data));
                            cmd.Parameters.Add("codFormaPagamento", dadosTransacao.CodFormaPagamento.ToString());
                            cmd.Parameters.Add("formaPagamento", Convert.ToString(dadosTransacao.FormaPagamento));
                            cmd.Parameters.Add("parcelas", dadosTransacao.Parcelas.ToString());
                            cmd.Parameters.Add("gateway", Convert.ToString(dadosTransacao.Gateway));
                            cmd.Parameters.Add("valorTotal", dadosTransacao.ValorTotal.ToString());
                            cmd.Parameters.Add("vencimentoBoleto", Convert.ToString(dadosTransacao.VencimentoBoleto));
                            cmd.Parameters.Add("mensagemRetorno", Convert.ToString(dadosTransacao.MensagemRetorno));
                            cmd.Parameters.Add("codigoRetorno", Convert.ToString(dadosTransacao.CodigoRetorno));
                            cmd.Parameters.Add("numAutorizacao", Convert.ToString(dadosTransacao.NumAutorizacao));
                            cmd.Parameters.Add("numTransacao", Convert.ToString(dadosTransacao.NumTransacao));
                            cmd.Parameters.Add("ident", Convert.ToString(dadosTransacao.Ident));
                            cmd.Parameters.Add("adquirente", Convert.ToString(dadosTransacao.Adquirente));
                            cmd.Parameters.Add("numCompVenda", Convert.ToString(dadosTransacao.NumCompVenda));
                            cmd.Parameters.Add("dataPagamento", Convert.ToString(dadosTransacao.DataPagamento));
                            cmd.Parameters.Add("dataAprovacao", Convert.ToString(dadosTransacao.DataAprovacao));
                            cmd.Parameters.Add("identificadorConta", Convert.ToString(dadosTransacao.IdentificadorConta));
                            cmd.Parameters.Add("nomeConta", Convert.ToString(dadosTransacao.NomeConta));
                            cmd.Parameters.Add("codigoPedido", dadosTransacao.CodigoPedido.ToString());

                            // Runs the INSERT; a transaction already staged for this order is
                            // skipped without notice.
                            cmd.ExecuteReader().Dispose();
                        }
                    }

                }

                // Transport data is limited to one row per order code. A second shipment entry for
                // the same order in the list is not stored.
                foreach (DadosTransporte dadosTransporte in listDadosTransporte)
                {

                    //Comando SQL que será executado no banco de dados
                    string cmdSql = "INSERT INTO temp_ec_dados_transporte " +
                        "SELECT :modalidade, :codigoRastreio, :valorTransporte, :prazoEntrega, " +
                        ":codigoTransportadora, :tipo, :dataPostagem, :dataEntrega, :codigoPedido " +
                        "FROM DUAL " +
                        "WHERE NOT EXISTS " +
                        "(SELECT CODIGO_PEDIDO FROM temp_ec_dados_transporte WHERE CODIGO_PEDIDO = :codigoPedido)";

                    // Opens one connection per transport row and closes it when the block ends.
                    using (var conn = new OracleConnection(database.ConnectionString))
                    {
                        conn.Open();
                        using (var cmd = new OracleCommand(cmdSql, conn))
                        {
                            cmd.BindByName = true;
                            cmd.Parameters.Add("modalidade", Convert.ToString(dadosTransporte.Modalidade));
                            cmd.Parameters.Add("codigoRastreio", Convert.ToString(dadosTransporte.CodigoRastreio));
                            cmd.Parameters.Add("valorTransporte", dadosTransporte.ValorTransporte.ToString());
                            cmd.Parameters.Add("prazoEntrega", dadosTransporte.PrazoEntrega.ToString());
                            cmd.Parameters.Add("codigoTransportadora", dadosTransporte.CodigoTransportadora.ToString());
                            cmd.Parameters.Add("tipo", Convert.ToString(dadosTransporte.Tipo));
                            cmd.Parameters.Add("dataPostagem", Convert.ToString(dadosTransporte.DataPostagem));
                            cmd.Parameters.Add("dataEntrega", Convert.ToString(dadosTransporte.DataEntrega));
                            cmd.Parameters.Add("codigoPedido", dadosTransporte.CodigoPedido.ToString());

                            cmd.ExecuteReader().Dispose();
                        }
                    }

                }

                // Completes immediately and only gives the async method an await. All database
                // work above has already run synchronously on the caller's thread.
                await Task.CompletedTask;

            }

            catch (Exception e)
            {
                // Rethrows as a plain Exception that holds only the message. Callers lose the
                // original exception type, such as an OracleException, along with its stack trace,
                // and cannot tell which list or row failed.
                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// Returns true only when temp_ec_pedidos already has a row for codPedido. The order code
        /// is compared as quoted text, so 1234 becomes codigo_pedido = '1234'. This method opens
        /// its connection through CreateOpenConnection, unlike the Oracle-specific connections used
        /// by the insert and update paths.
        /// </summary>
        public bool PedidoJaExiste(int codPedido)
        {
            // Starts as false, so the method also reports false if the reader yields no row.
            bool result = false;
            try
            {

                //Comando SQL que será executado no banco de dados
                string cmdSql = @"select case 
                                        when exists 
                                            (select 1 from temp_ec_pedidos 
                                            where codigo_pedido  = " + "'" + codPedido.ToString() + "')" + "then 'S' else 'N' end as rec_exists from dual";

                //Abre uma nova connection CreateOpenConnection()
                using IDbConnection connection = database.CreateOpenConnection();

                //Cria o comando SQL a ser executado utilizando o método CreateCommand(), que tem como parâmetros, a connection previamente aberta
                //e o comando SQL, e executa o comando SQL.
                using IDbCommand command = database.CreateCommand(cmdSql, connection);
                using IDataReader reader = command.ExecuteReader();

                // The CASE over DUAL yields exactly one row, so this loop reads once.
                while (reader.Read())
                {
                    // Column 0 is rec_exists. Only the exact value 'S' sets the result; 'N' or
                    // anything else leaves it false.
                    if (reader[0].ToString().Equals("S"))
                        result = true;
                }

                // Closes the connection before returning. The using declarations then dispose the
                // reader, the command and the connection when the method exits.
                connection.Close();

                return result;

            }
            catch (Exception)
            {
                // Rethrows unchanged and keeps the stack trace. When called from SavePedidos, the
                // outer catch there then rewraps it into a plain Exception.
                throw;
            }
        }

        /// <summary>
        /// Overwrites the store status description, the status code and the transaction status of
        /// one staged order, found by its order code. All other columns keep their values. If no
        /// row matches, nothing changes and no error is raised.
        /// </summary>
        public void UpdatePedidoStatus(int codigoPedido, string descStatusPedido, int statusPedido, string statusTransacao)
        {

            try
            {

                string cmdSql = "UPDATE TEMP_EC_PEDIDOS " +
                    "SET DES_LOJA_STATUS_PEDIDO = :descStatusPedido," +
                    "CODIGO_STATUS_PEDIDO = :statusPedido," +
                    "STATUS_TRANSACAO = :statusTransacao " +
                    "WHERE CODIGO_PEDIDO = :codigoPedido";

                // Opens its own Oracle connection for this single UPDATE and closes it when the
                // block ends.
                using (var conn = new OracleConnection(database.ConnectionString))
                {
                    conn.Open();
                    using (var cmd = new OracleCommand(cmdSql, conn))
                    {
                        // Because binding is by name, the Add order does not need to follow the
                        // placeholders: codigoPedido is added last even though it appears in the
                        // WHERE clause.
                        cmd.BindByName = true;
                        cmd.Parameters.Add("descStatusPedido", descStatusPedido);
                        // The numeric status code is passed as text, and the CODIGO_STATUS_PEDIDO
                        // column type decides how Oracle reads it back.
                        cmd.Parameters.Add("statusPedido", statusPedido.ToString());
                        cmd.Parameters.Add("statusTransacao", statusTransacao);
                        cmd.Parameters.Add("codigoPedido", codigoPedido.ToString());

                        // The UPDATE runs through ExecuteReader. The affected row count is never
                        // read, so callers cannot tell whether a row was changed.
                        cmd.ExecuteReader().Dispose();
                    }
                }

            }
            catch (Exception)
            {
                // Rethrows unchanged and keeps the stack trace. From SavePedidos the error then
                // reaches that method's outer catch.
                throw;
            }
        }
    }
}
