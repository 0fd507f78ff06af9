/*
 * Header of one order: dates, payment method, status, totals and discounts, and the buyer's
 * browser and device data. A second SavePedidos with the same CodigoPedido updates its status
 * fields instead of adding a row, as the tests show.
 */
namespace AlneVio.Application.Models
{
    public class Pedido
    {
        /// <summary>
        /// Key that links this order's items, client, delivery, transaction and transport rows.
        /// </summary>
        public int CodigoPedido { get; set; }
        /// <summary>
        /// Text, stored as given; the test saves 2026-12-10 and reads it back unchanged.
        /// </summary>
        public string Data { get; set; }
        public string DataUltimaAtualizacao { get; set; }
        public string CodigoFormaPagamento { get; set; }
        public string NomeFormaPagamento { get; set; }
        public string LojaVenda { get; set; }
        public string NomeLojaPagamento { get; set; }
        /// <summary>
        /// Together with DescricaoLojaStatusPedido and StatusTransacao, this is what a repeated
        /// SavePedidos rewrites; after a save with Entregue and code 5, the test expects the sent
        /// invoice of this order to show Entregue too.
        /// </summary>
        public int CodigoStatusPedido { get; set; }
        public string DescricaoLojaStatusPedido { get; set; }
        public string DescricaoClienteStatusPedido { get; set; }
        public string StatusTransacao { get; set; }
        public string PagamentoEfetuado { get; set; }
        public int Parcelas { get; set; }
        public decimal ValorAcrescimo { get; set; }
        public decimal ValorParcial { get; set; }
        public decimal ValorTotal { get; set; }
        public decimal ValorFrete { get; set; }
        public decimal ValorPresente { get; set; }
        /// <summary>
        /// Text, unlike the other money fields, which are decimal.
        /// </summary>
        public string ValorTaxaGateway { get; set; }
        public string FormaPagamentoSistemaPagamento { get; set; }
        public decimal DescontoBonus { get; set; }
        public decimal DescontoPontos { get; set; }
        public decimal DescontoVlrCompra { get; set; }
        public decimal DescontoNumPedidos { get; set; }
        public decimal DescontoCupom { get; set; }
        public string ClearSaleScore { get; set; }
        public string CodigoCupomDesconto { get; set; }
        public decimal DescontoTotal { get; set; }
        public string ClienteIp { get; set; }
        /// <summary>
        /// A count, but kept as text.
        /// </summary>
        public string QuantidadeDeItens { get; set; }
        public string SeparadoPorUsuario { get; set; }
        public string DataSeparado { get; set; }
        public string Navegador { get; set; }
        public string NavegadorVersao { get; set; }
        public string SistemaOperacional { get; set; }
        /// <summary>
        /// Int flag; the test saves 1 and reads 1 back.
        /// </summary>
        public int Mobile { get; set; }
        public int MeioAmbiente { get; set; }
        public string PagamentoVencBoleto { get; set; }
        public int Importado { get; set; }
        public int CampanhaId { get; set; }
        public string CampanhaIdent { get; set; }
        public string PagamentoIdentificador { get; set; }
        public string CodigoRevendedor { get; set; }
        public string PedidoTroca { get; set; }
        public string NumeroPedidoTroca { get; set; }
    }
}
