/*
 * Holds one Assecory item for a vehicle: its type ID, value, serial number and description.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class Assecory
{
    public int ID { get; set; }
    public int AssecorieTypesID { get; set; }
    public int VehiclesID { get; set; }
    public decimal Value { get; set; }
    public string SerialNumber { get; set; }
    public string Description { get; set; }
}
