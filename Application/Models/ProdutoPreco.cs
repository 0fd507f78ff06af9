/*
 * List and sale price of one product, a keep-discount flag, and a cash discount the tests expect
 * as a whole number.
 */
namespace AlneVio.Application.Models
{
    public class ProdutoPreco
    {
        public string Id { get; set; }
        public decimal PrecoDe { get; set; }
        public decimal PrecoPor { get; set; }
        public int ManterDesconto { get; set; }
        public decimal DescontoAVista { get; set; }
    }
}
