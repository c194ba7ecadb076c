/*
 * Holds a manager's name and email for an optional region ID.
 */
using System;

namespace Pelbenor.PelbeNorApi.Models;

public class RegionManager
{
    public int ID { get; set; }
    public Nullable<int> RegionID { get; set; }
    public string managerName { get; set; }
    public string managerEmail { get; set; }
}
