/*
 * Write tests: each builds a fresh Banco, calls a saving method of a repository, then reads the
 * tables back through Banco.Valor to check both what changed and what did not.
 */
using AlneVio.Application.Contracts;
using AlneVio.Application.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace AlneVio.Repository.Tests
{
    public class GravacoesTests
    {
        /// <summary>
        /// Only the columns that the status methods use are filled; the others stay NULL.
        /// </summary>
        private const string InserirNF = "INSERT INTO ADD_EC_FATURAMENTO (codigo_pedido, numero_nf, status_pedido, enviado) VALUES (@p0, @p1, @p2, @p3)";

        [Fact]
        public void SaveNFStatus_MarcaEnviadaSoQuandoMudaUmaLinha()
        {
            var banco = new Banco();
            banco.Executar(InserirNF, 401, "000401", "Faturado", 0);

            INotaFiscalRepository repositorio = new NotaFiscalRepository();

            // Sets enviado to 1 and gives true because one row changed; order 402 has no row, so
            // nothing changes and the call gives false.
            Assert.True(repositorio.SaveNFStatus(401));
            // SQLite returns integers as long, hence 1L.
            Assert.Equal(1L, banco.Valor("SELECT enviado FROM ADD_EC_FATURAMENTO WHERE codigo_pedido = 401"));
            Assert.False(repositorio.SaveNFStatus(402));
        }

        [Fact]
        public void SaveOrderStatus_MarcaEntregueSoANFEnviada()
        {
            var banco = new Banco();
            // 501 is already sent and 502 is not; only the sent one may become Entregue.
            banco.Executar(InserirNF, 501, "000501", "Transporte", 1);
            banco.Executar(InserirNF, 502, "000502", "Transporte", 0);

            INotaFiscalRepository repositorio = new NotaFiscalRepository();

            Assert.True(repositorio.SaveOrderStatus(501));
            Assert.False(repositorio.SaveOrderStatus(502));
            Assert.Equal("Entregue", banco.Valor("SELECT status_pedido FROM ADD_EC_FATURAMENTO WHERE codigo_pedido = 501"));
            Assert.Equal("Transporte", banco.Valor("SELECT status_pedido FROM ADD_EC_FATURAMENTO WHERE codigo_pedido = 502"));
        }

        [Fact]
        public async Task SavePedidos_GravaUmaVezEAtualizaOStatus()
        {
            var banco = new Banco();
            // A sent invoice for the same order, so the test can see when SavePedidos moves it to
            // Entregue.
            banco.Executar(InserirNF, 601, "000601", "Transporte", 1);
            var log = Path.Combine(AppContext.BaseDirectory, "LogDesempenho.txt");
            // Cleared so that the check for the logged INSERT only sees this run.
            File.Delete(log);

            // One order with two items, one client, one delivery, one transaction and one
            // transport row, all under code 601.
            var pedido = new Pedido { CodigoPedido = 601, Data = "2026-12-10", DescricaoLojaStatusPedido = "Aprovado", CodigoStatusPedido = 2, StatusTransacao = "Autorizada", Parcelas = 3, ValorTotal = 259.80m, Mobile = 1 };
            var itens = new List<Item>
            {
                new Item { Codigo = 1, ProdutoCodigo = "2001", Qtd = 2, Valor = 99.90m, ValorPago = 89.90m, Peso = 0.35m, CodigoPedido = 601 },
                new Item { Codigo = 2, ProdutoCodigo = "2002", Qtd = 1, Valor = 80m, ValorPago = 80m, DataEnvioPreVenda = new DateTime(2027, 1, 5), CodigoPedido = 601 }
            };
            var clientes = new List<Cliente> { new Cliente { Codigo = 77, Nome = "Ana Souza", CpfCnpj = "12345678909", DataNasc = new DateTime(1990, 4, 2), CodigoPedido = 601 } };
            var entregas = new List<DadosEntrega> { new DadosEntrega { Nome = "Ana Souza", Endereco = "Rua A", Cep = "01001-000", Cidade = "São Paulo", Estado = "SP", CodigoPedido = 601 } };
            var transacoes = new List<DadosTransacao> { new DadosTransacao { CodFormaPagamento = 4, FormaPagamento = "Cartão", Parcelas = 3, ValorTotal = 259.80m, NumTransacao = "T601", CodigoPedido = 601 } };
            var transportes = new List<DadosTransporte> { new DadosTransporte { Modalidade = "PAC", ValorTransporte = 20m, PrazoEntrega = 7, CodigoTransportadora = 3, CodigoPedido = 601 } };

            IPedidoRepository repositorio = new PedidoRepository();
            await repositorio.SavePedidos(new List<Pedido> { pedido }, itens, clientes, entregas, transacoes, transportes);

            // Fields are joined with | in SQL so that several columns can be checked at once;
            // 259.80 reads back as 259.8.
            Assert.Equal("2026-12-10|Aprovado|2|Autorizada|3|259.8|1", banco.Valor("SELECT DATA || '|' || DES_LOJA_STATUS_PEDIDO || '|' || CODIGO_STATUS_PEDIDO || '|' || STATUS_TRANSACAO || '|' || PARCELAS || '|' || VALOR_TOTAL || '|' || MOBILE FROM temp_ec_pedidos WHERE CODIGO_PEDIDO = 601"));
            // Item 1 has no pre-sale date, so IFNULL turns its NULL into an empty last field.
            Assert.Equal("2001|2|89.9|0.35|", banco.Valor("SELECT PRODUTO_CODIGO || '|' || QTD || '|' || VALOR_PAGO || '|' || PESO || '|' || IFNULL(DATA_ENVIO_PRE_VENDA, '') FROM temp_ec_itens WHERE CODIGO = 1"));
            // StartsWith, since the stored date may also carry a time part.
            Assert.StartsWith("2027-01-05", (string)banco.Valor("SELECT DATA_ENVIO_PRE_VENDA FROM temp_ec_itens WHERE CODIGO = 2"));
            Assert.Equal("77|Ana Souza|12345678909", banco.Valor("SELECT CODIGO || '|' || NOME || '|' || CPF_CNPJ FROM TEMP_EC_CLIENTE WHERE CODIGO_PEDIDO = 601"));
            Assert.Equal("Rua A|São Paulo|SP", banco.Valor("SELECT ENDERECO || '|' || CIDADE || '|' || ESTADO FROM temp_ec_dados_entrega WHERE CODIGO_PEDIDO = 601"));
            Assert.Equal("4|Cartão|259.8|T601", banco.Valor("SELECT COD_FORMA_PAGAMENTO || '|' || FORMA_PAGAMENTO || '|' || VALOR_TOTAL || '|' || NUM_TRANSACAO FROM temp_ec_transacao WHERE CODIGO_PEDIDO = 601"));
            Assert.Equal("PAC|20|7|3", banco.Valor("SELECT MODALIDADE || '|' || VALOR_TRANSPORTE || '|' || PRAZO_ENTREGA || '|' || CODIGO_TRANSPORTADORA FROM temp_ec_dados_transporte WHERE CODIGO_PEDIDO = 601"));
            // With status Aprovado, the invoice stays in Transporte.
            Assert.Equal("Transporte", banco.Valor("SELECT status_pedido FROM ADD_EC_FATURAMENTO WHERE codigo_pedido = 601"));
            // SavePedidos writes its SQL to LogDesempenho.txt.
            Assert.Contains("INSERT INTO temp_ec_transacao", File.ReadAllText(log));

            // The same order is saved again, with new status values.
            pedido.DescricaoLojaStatusPedido = "Entregue";
            pedido.CodigoStatusPedido = 5;
            pedido.StatusTransacao = "Paga";
            await repositorio.SavePedidos(new List<Pedido> { pedido }, itens, clientes, entregas, transacoes, transportes);

            Assert.Equal("Entregue|5|Paga", banco.Valor("SELECT DES_LOJA_STATUS_PEDIDO || '|' || CODIGO_STATUS_PEDIDO || '|' || STATUS_TRANSACAO FROM temp_ec_pedidos WHERE CODIGO_PEDIDO = 601"));
            // Each table still holds one row, and the item table two, so the second save added no
            // rows.
            Assert.Equal("1|2|1|1|1|1", banco.Valor("SELECT (SELECT COUNT(*) FROM temp_ec_pedidos) || '|' || (SELECT COUNT(*) FROM temp_ec_itens) || '|' || " +
                "(SELECT COUNT(*) FROM TEMP_EC_CLIENTE) || '|' || (SELECT COUNT(*) FROM temp_ec_dados_entrega) || '|' || " +
                "(SELECT COUNT(*) FROM temp_ec_transacao) || '|' || (SELECT COUNT(*) FROM temp_ec_dados_transporte)"));
            // After the save with Entregue and code 5, the sent invoice shows Entregue as well.
            Assert.Equal("Entregue", banco.Valor("SELECT status_pedido FROM ADD_EC_FATURAMENTO WHERE codigo_pedido = 601"));
        }

        [Fact]
        public async Task UpdateProdutos_DataSoOsDaViewForaDaLista()
        {
            var banco = new Banco();
            // Products 701 to 703 exist, but only 701 and 702 are in ADD_EC_GET_PRODUTOS.
            foreach (var produto in new[] { 701, 702, 703 })
                banco.Executar("INSERT INTO caprodutos (produto) VALUES (@p0)", produto);
            banco.Executar("INSERT INTO ADD_EC_GET_PRODUTOS VALUES (@p0), (@p1)", 701, 702);

            IProdutoRepository repositorio = new ProdutoRepository();
            // 701 is in the list, so of the two only 702 should get a date.
            await repositorio.UpdateProdutos(new List<int> { 701 });

            var data = DateTime.Parse((string)banco.Valor("SELECT dataalteracao FROM caprodutos WHERE produto = 702"));
            // dataalteracao holds the current time, so it must fall within a minute of now.
            Assert.InRange(data, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            // No other product, neither 701 nor 703, got a date.
            Assert.Equal(0L, banco.Valor("SELECT COUNT(*) FROM caprodutos WHERE dataalteracao IS NOT NULL AND produto <> 702"));
            // An empty list throws, and the type must be exactly Exception.
            await Assert.ThrowsAsync<Exception>(() => repositorio.UpdateProdutos(new List<int>()));
        }
    }
}
