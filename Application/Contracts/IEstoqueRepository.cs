/*
 * Reads stock rows asynchronously; each Estoque carries one stored row's quantities.
 */
using AlneVio.Application.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlneVio.Application.Contracts
{
    public interface IEstoqueRepository
    {
        Task<List<Estoque>> GetEstoque();
    }
}
