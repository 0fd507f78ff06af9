/*
 * Query tests: each fills a new Banco with rows, builds a repository afterwards so it picks up the
 * new settings, and checks how GetEstoque, GetProdutos, GetProdutoPrecos, GetImagens and GetNFs
 * map and filter those rows.
 */
using AlneVio.Application.Contracts;
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace AlneVio.Repository.Tests
{
    public class ConsultasTests
    {
        [Fact]
        public async Task GetEstoque_MapeiaAsLinhas()
        {
            var banco = new Banco();
            // The values follow the table's column order, since no column list is given.
            banco.Executar("INSERT INTO ADD_EC_ESTOQUE VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                9001, 1, 20, "Depósito", 15, 3, 12, "G", "Grande", 2, 5);

            IEstoqueRepository repositorio = new EstoqueRepository();
            // Assert.Single fails unless exactly one row comes back, so the row count is checked
            // as well.
            var estoque = Assert.Single(await repositorio.GetEstoque());

            Assert.Equal(9001L, estoque.Id);
            Assert.Equal(1, estoque.Estabelecimento);
            Assert.Equal(20, estoque.LocalEstoque);
            Assert.Equal("Depósito", estoque.LocalEstoqueDescricao);
            Assert.Equal(15, estoque.QuantidadeEstoque);
            Assert.Equal(3, estoque.QuantidadeReservas);
            Assert.Equal(12, estoque.QuantidadeDeEstoqueSemReservas);
            Assert.Equal("G", estoque.Tamanho);
            Assert.Equal("Grande", estoque.TamanhoDescricao);
            Assert.Equal(2, estoque.Acao);
            Assert.Equal(5, estoque.PrazoExtra);
        }

        [Fact]
        public async Task GetProdutos_MapeiaAsLinhasComMedidasEmMinusculas()
        {
            var banco = new Banco();
            // Only some columns are set and the rest stay NULL, which lets the test check that a
            // missing Detalhamento reads as an empty string.
            banco.Executar("INSERT INTO ADD_EC_PRODUTOS (id, gradeProduto, gradeCor, atualiza, descricao, categoriaCod, categoriaDesc, " +
                "subCategoriaCod, subSubCategoriaCod, nomecaracteristicaAcod, nomecaracteristicaBcod, nomecaracteristicaCcod, " +
                "nomecaracteristicaDcod, nomecaracteristicaEcod, caracteristicaACod, caracteristicasBCod, caracteristicasCCod, " +
                "caracteristicasDCod, caracteristicasECod, caracteristicasEDesc, cor, peso, medidas, lancamento, vitrine, genero, " +
                "dataInclusao, status, atualizaimagem, imagemE) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, " +
                "@p19, @p20, @p21, @p22, @p23, @p24, @p25, @p26, @p27, @p28, @p29)",
                "2001", 2001, "07", 1, "Vestido", 10, "Roupas", 11, 12, 21, 22, 23, 24, 25, 31, 32, 33, 34, 35, "Algodão",
                "Preto", 0.35m, "30X40CM", 0, 1, 2, new DateTime(2026, 11, 30, 8, 15, 0), 1, 1, "e.jpg");

            IProdutoRepository repositorio = new ProdutoRepository();
            var produto = Assert.Single(await repositorio.GetProdutos());

            Assert.Equal("2001", produto.Id);
            Assert.Equal(2001L, produto.GradeProduto);
            Assert.Equal("07", produto.GradeCor);
            Assert.Equal("Vestido", produto.Descricao);
            Assert.Equal(10, produto.CategoriaCodigo);
            Assert.Equal("Roupas", produto.CategoriaDescricao);
            Assert.Equal(12, produto.SubsubCategoriaCodigo);
            Assert.Equal(25, produto.NomeCaracteristicaECodigo);
            Assert.Equal(32, produto.CaracteristicaBCodigo);
            Assert.Equal(35, produto.CaracteristicaECodigo);
            Assert.Equal("Algodão", produto.CaracteristicaEDescricao);
            Assert.Equal("Preto", produto.Cor);
            Assert.Equal(0.35m, produto.Peso);
            Assert.Equal("30x40cm", produto.Medidas);
            Assert.Equal(2, produto.Genero);
            Assert.Equal(new DateTime(2026, 11, 30, 8, 15, 0), produto.DataInclusao);
            Assert.Equal("", produto.Detalhamento);
            Assert.Equal("e.jpg", produto.ImagemE);
        }

        [Fact]
        public async Task GetProdutoPrecos_MapeiaAsLinhasComDescontosInteiros()
        {
            var banco = new Banco();
            // Prices keep their cents; only the 4.5 cash discount is expected to come back
            // rounded.
            banco.Executar("INSERT INTO ADD_EC_PRODUTO_PRECO VALUES (@p0, @p1, @p2, @p3, @p4)", "2001", 199.90m, 149.50m, 1, 4.5m);

            IProdutoRepository repositorio = new ProdutoRepository();
            var preco = Assert.Single(await repositorio.GetProdutoPrecos());

            Assert.Equal("2001", preco.Id);
            Assert.Equal(199.90m, preco.PrecoDe);
            Assert.Equal(149.50m, preco.PrecoPor);
            Assert.Equal(1, preco.ManterDesconto);
            //Convert.ToInt16 arredonda 4,5 para o par mais próximo
            Assert.Equal(4m, preco.DescontoAVista);
        }

        [Fact]
        public async Task GetImagens_LinkOuBase64SoDasOpcoes1e2()
        {
            var banco = new Banco();
            var arquivo = Path.Combine(AppContext.BaseDirectory, "imagem.jpg");
            // A real three-byte file for the option 2 row; its Base64 text is AQID.
            File.WriteAllBytes(arquivo, new byte[] { 1, 2, 3 });
            var ausente = Path.Combine(AppContext.BaseDirectory, "ausente.jpg");
            var log = Path.Combine(AppContext.BaseDirectory, "Log.txt");
            // Cleared so that the later Contains check only sees lines written during this run.
            File.Delete(log);
            const string inserir = "INSERT INTO ADD_EC_PRODUTO_IMAGEM VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)";
            // Option 1 with links in the first and fourth columns; the empty and blank ones
            // between them are skipped, so 1d gets position 2, not 4.
            banco.Executar(inserir, "1", "01", "P", 1, "http://imagens/1a.jpg", "", " ", "http://imagens/1d.jpg", null, 1);
            // Option 2: the first path is read as Base64, while the second does not exist and is
            // only written to Log.txt.
            banco.Executar(inserir, "2", "02", "M", 2, arquivo, ausente, null, null, null, 1);
            // Left out of the result: this row because of option 3, the next one because it has no
            // URL, and the last one because its final column is 0.
            banco.Executar(inserir, "3", "03", "G", 3, "http://imagens/3a.jpg", null, null, null, null, 1);
            banco.Executar(inserir, "4", "04", "G", 1, null, null, null, null, null, 1);
            banco.Executar(inserir, "5", "05", "G", 1, "http://imagens/5a.jpg", null, null, null, null, 0);

            IImagemRepository repositorio = new ImagemRepository();
            var imagens = await repositorio.GetImagens();

            // Two lists, one per kept row, in insertion order.
            Assert.Equal(2, imagens.Count);
            Assert.Equal(2, imagens[0].Count);
            var link = imagens[0][0];
            Assert.Equal(("1", "01", "P", 1, 1, "http://imagens/1a.jpg"), (link.Codigo, link.Variacao, link.CodigoTamanho, link.Posicao, link.Opcao, link.Url));
            Assert.Equal((2, "http://imagens/1d.jpg"), (imagens[0][1].Posicao, imagens[0][1].Url));
            var base64 = Assert.Single(imagens[1]);
            Assert.Equal(("2", 2, "AQID"), (base64.Codigo, base64.Opcao, base64.Url));
            Assert.Contains(ausente, File.ReadAllText(log));
        }

        [Fact]
        public async Task GetNFs_SoAsNaoEnviadasComStatusEData()
        {
            var banco = new Banco();
            const string inserir = "INSERT INTO ADD_EC_FATURAMENTO VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)";
            // Dates go in as dd/MM/yy text and statuses as words; the last column, 1, marks the
            // third invoice as sent, so GetNFs skips it.
            banco.Executar(inserir, 301, "000301", 1, "chave301", "<nfe>301</nfe>", "05/03/24", "Transporte", 0);
            banco.Executar(inserir, 302, "000302", 2, "chave302", "<nfe>302</nfe>", "31/12/25", "Cancelado", 0);
            banco.Executar(inserir, 303, "000303", 1, "chave303", "<nfe>303</nfe>", "01/01/26", "Faturado", 1);

            INotaFiscalRepository repositorio = new NotaFiscalRepository();
            var nfs = await repositorio.GetNFs();

            Assert.Equal(2, nfs.Count);
            var nf = nfs[0];
            // The date comes back as yyyy-MM-dd, Transporte as 17 and Link as [DEFAULT]; the next
            // line expects Cancelado as 9.
            Assert.Equal((301L, "000301", 1, "chave301", "<nfe>301</nfe>", "[DEFAULT]", "2024-03-05", 17),
                (nf.Pedido, nf.Numero, nf.Serie, nf.Chave, nf.NfeXml, nf.Link, nf.Data, nf.StatusPedido));
            Assert.Equal((302L, "2025-12-31", 9), (nfs[1].Pedido, nfs[1].Data, nfs[1].StatusPedido));
        }
    }
}
