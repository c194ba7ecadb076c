/*
 * Holds a named cost centre and the ID of its department.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class CostCentre
{
    public int ID { get; set; }
    public string Name { get; set; }
    public int DepartmentID { get; set; }
}
