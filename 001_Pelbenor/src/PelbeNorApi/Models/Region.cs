/*
 * Holds a region of a Subsidary with its Branches and RegionManagers lists, both of which stay
 * null until assigned.
 */
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models;

public class Region
{
    public int ID { get; set; }
    public int SubsidaryID { get; set; }
    public string RegionName { get; set; }
    public List<Branch> Branches { get; set; }
    public List<RegionManager> RegionManagers { get; set; }
}
