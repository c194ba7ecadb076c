/*
 * Holds one vehicle attachment: its description, name, URL, size and type as strings, plus an
 * AttachmentBase64 string.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class VehicleAttachment
{
    public int ID { get; set; }
    public Nullable<int> VehicleID { get; set; }
    public string Description { get; set; }
    public string AttachmentName { get; set; }
    public string AttachmentURL { get; set; }
    public string AttachmentSize { get; set; }
    public string AttachmentType { get; set; }
    public string AttachmentBase64 { get; set; }
}
