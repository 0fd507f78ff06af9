/*
 * Client of one order, with contact data, tax ids and a birth date, tied to that order through
 * CodigoPedido.
 */
using System;

namespace AlneVio.Application.Models
{
    public class Cliente
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
        public string TelefoneResidencial { get; set; }
        public string TelefoneCelular { get; set; }
        public string TelefoneComercial { get; set; }
        public string CpfCnpj { get; set; }
        public string InscricaoEstadual { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Nullable, so a client without a known birth date can still be saved.
        /// </summary>
        public DateTime? DataNasc { get; set; }
        public int CodigoPedido { get; set; }
    }
}
