/*
 * Holds one supplier's quote amount against an accident, with an accepted flag.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class AccidentQuote
{
    public int ID { get; set; }
    public int AccidentsID { get; set; }
    public int SupplierID { get; set; }
    public decimal Amount { get; set; }
    public bool Accepted { get; set; }
}
