/*
 * One stock row: establishment, stock location, size, and the quantities on hand, reserved and
 * free of reserves.
 */
namespace AlneVio.Application.Models
{
    public class Estoque
    {
        public long Id { get; set; }
        public int Estabelecimento { get; set; }
        public int LocalEstoque { get; set; }
        public string LocalEstoqueDescricao { get; set; }
        public int QuantidadeEstoque { get; set; }
        public int QuantidadeReservas { get; set; }
        /// <summary>
        /// Held as its own value; the tests store 15 on hand, 3 reserved and 12 here.
        /// </summary>
        public int QuantidadeDeEstoqueSemReservas { get; set; }
        public string Tamanho { get; set; }
        public string TamanhoDescricao { get; set; }
        public int Acao { get; set; }
        public int PrazoExtra { get; set; }
    }
}
