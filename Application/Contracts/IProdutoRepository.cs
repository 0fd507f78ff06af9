/*
 * Reads products and their prices; UpdateProdutos stamps a change date on products from
 * ADD_EC_GET_PRODUTOS that are missing from the given list.
 */
using AlneVio.Application.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlneVio.Application.Contracts
{
    public interface IProdutoRepository
    {
        Task<List<Produto>> GetProdutos();

        Task<List<ProdutoPreco>> GetProdutoPrecos();

        Task UpdateProdutos(List<int> produtoList);
    }
}
