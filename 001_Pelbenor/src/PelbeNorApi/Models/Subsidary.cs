/*
 * Holds a Subsidary of an entity and its Regions list, which stays null until assigned.
 */
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models;

public class Subsidary
{
    public int ID { get; set; }
    public int EntityID { get; set; }
    public string SubsidaryName { get; set; }
    public List<Region> Regions { get; set; }
}
