/*
 * Links a vehicle, driver and user by id, with the driver's names, ID number and the registration.
 * UpdateVehicleDriver sends it and gets a bool back.
 */
namespace Pelbenor.PelbeNorApi.Models
{
    public class VehicleDriver
    {
        public int VehicleID { get; set; }
        public int DriverID { get; set; }
        public int UserID { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string IDNumber { get; set; }
        public string Registration { get; set; }
    }
}
