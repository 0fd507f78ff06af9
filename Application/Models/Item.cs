/*
 * Line of an order: product code with color and size codes, quantity, list and paid value, invoice
 * data, weight, and gift and pre-sale flags, tied to the order by CodigoPedido.
 */
using System;

namespace AlneVio.Application.Models
{
    public class Item
    {
        public int Codigo { get; set; }
        public string ProdutoCodigo { get; set; }
        public string ProdutoCodigoCor { get; set; }
        public string ProdutoCodigoTamanho { get; set; }
        public int Qtd { get; set; }
        public string Cor { get; set; }
        public string Tamanho { get; set; }
        public string NomeLoja { get; set; }
        public int CodLoja { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// Can differ from Valor; the test item lists 99.90 and pays 89.90.
        /// </summary>
        public decimal ValorPago { get; set; }
        public int PrazoEntregaExtra { get; set; }
        public string NfeNcm { get; set; }
        public int NfeOrigem { get; set; }
        public decimal Peso { get; set; }
        public int Presente { get; set; }
        public int PreVenda { get; set; }
        public string Personalizacao { get; set; }
        /// <summary>
        /// Null for items not on pre-sale; such an item is saved without a date.
        /// </summary>
        public DateTime? DataEnvioPreVenda { get; set; }
        public string Descricao { get; set; }
        public string IdMarketplaceItem { get; set; }
        public int CodigoPedido { get; set; }
    }
}
