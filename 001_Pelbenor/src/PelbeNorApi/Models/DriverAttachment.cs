/*
 * Holds one attachment for a driver: its description, name and URL, with an optional driver ID.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class DriverAttachment
{
    public int ID { get; set; }
    public string Description { get; set; }
    public string attachmentName { get; set; }
    public Nullable<int> DriversID { get; set; }
    public string attachmentURL { get; set; }
}
