/*
 * Bundles a fuel log and a bowser usage; AddOrUpdateFuelLog sends one and gets one back.
 */
namespace Pelbenor.PelbeNorApi.Models
{
    public class AddFuelLog
    {
        public FuelLog FuelLog { get; set; }
        public BowserUsage BowserUsage { get; set; }
    }
}
