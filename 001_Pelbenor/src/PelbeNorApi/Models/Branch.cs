/*
 * Holds a branch within a region and its Departments list, which stays null unless assigned.
 */
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models;

public class Branch
{
    public int ID { get; set; }
    public int RegionID { get; set; }
    public string BranchName { get; set; }
    public List<Department> Departments { get; set; }
}
