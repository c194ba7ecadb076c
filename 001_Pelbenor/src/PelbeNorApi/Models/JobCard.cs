/*
 * Holds one job card in which every field except ID is optional: workshop, status, vehicle, ODO
 * reading, dates in and out, scheduled and service flags, PO number and description. Its lines are
 * held in JobCardDetails, which stays null until assigned.
 */
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models;

public class JobCard
{
    public int ID { get; set; }
    public Nullable<int> WorkshopsID { get; set; }
    public Nullable<int> JobCardStatusID { get; set; }
    public Nullable<DateTime> dtDateTimeIn { get; set; }
    public Nullable<int> ODOReading { get; set; }
    public Nullable<bool> ISScheduled { get; set; }
    public Nullable<bool> ISService { get; set; }
    public Nullable<int> VehiclesID { get; set; }
    public Nullable<DateTime> dtDateOut { get; set; }
    public string PONumber { get; set; }
    public string JobCardDescription { get; set; }
    public List<JobCardDetail> JobCardDetails { get; set; }
}
