/*
 * Console example that reads products, prices, stock, images and invoices through the repositories
 * and prints one line per record, one query after another.
 */
using AlneVio.Application.Contracts;
using AlneVio.Repository;
using System;
using System.Threading.Tasks;

namespace AlneVio.Example
{
    public class Program
    {
        public static async Task Main()
        {
            // Each constructor reads Name and ConnectionString from appSettings and throws
            // Exception when either is missing or names no known database class, so the config
            // must be valid before this line runs.
            IProdutoRepository produtoRepository = new ProdutoRepository();
            IEstoqueRepository estoqueRepository = new EstoqueRepository();
            IImagemRepository imagemRepository = new ImagemRepository();
            INotaFiscalRepository notaFiscalRepository = new NotaFiscalRepository();

            // Each await finishes before the next query starts, so the output is grouped by kind
            // in this order.
            foreach (var produto in await produtoRepository.GetProdutos())
                Console.WriteLine($"Produto {produto.Id}: {produto.Descricao}, {produto.Cor} {produto.Tamanho}, medidas {produto.Medidas}");

            foreach (var preco in await produtoRepository.GetProdutoPrecos())
                Console.WriteLine($"Preço {preco.Id}: de {preco.PrecoDe} por {preco.PrecoPor}, desconto à vista {preco.DescontoAVista}");

            foreach (var estoque in await estoqueRepository.GetEstoque())
                Console.WriteLine($"Estoque {estoque.Id}: {estoque.QuantidadeDeEstoqueSemReservas} sem reservas em {estoque.LocalEstoqueDescricao}, tamanho {estoque.Tamanho}");

            // GetImagens gives one inner list per product row, so the images are printed row by
            // row.
            foreach (var imagens in await imagemRepository.GetImagens())
                foreach (var imagem in imagens)
                    Console.WriteLine($"Imagem {imagem.Codigo} {imagem.Variacao}: opção {imagem.Opcao}, {imagem.Url}");

            foreach (var nf in await notaFiscalRepository.GetNFs())
                Console.WriteLine($"NF {nf.Numero} série {nf.Serie} do pedido {nf.Pedido}: {nf.Data}, status {nf.StatusPedido}");
        }
    }
}
