/*
 * Saves orders with their items, clients, delivery, transaction and transport rows, all matched by
 * CodigoPedido, and also checks whether an order exists and updates its status.
 */
using AlneVio.Application.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlneVio.Application.Contracts
{
    public interface IPedidoRepository
    {
        Task SavePedidos(List<Pedido> listPedido, List<Item> listItem, List<Cliente> listCliente, List<DadosEntrega> listDadosEntrega, List<DadosTransacao> listTransacao, List<DadosTransporte> listDadosTransporte);

        bool PedidoJaExiste(int codPedido);

        void UpdatePedidoStatus(int codigoPedido, string descStatusPedido, int statusPedido, string statusTransacao);
    }
}
