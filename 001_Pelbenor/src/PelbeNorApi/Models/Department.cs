/*
 * Holds a named department of a branch and its CostCentres list, which stays null until assigned.
 */
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models;

public class Department
{
    public int ID { get; set; }
    public int BranchID { get; set; }
    public string Name { get; set; }
    public List<CostCentre> CostCentres { get; set; }
}
