/*
 * Declares shared app state (company code, driver, admin, selected vehicle and a page-stack flag)
 * and an event that passes barcode scans on to subscribers.
 */
namespace Pelbenor.Models;

public delegate void BarcodeScannedEventHandler(string type, byte[] data);

public interface IDataService
{
    event BarcodeScannedEventHandler? BarcodeScanned;
    void Clear();
    void OnBarcodeScanned(string type, byte[] data);
    bool ClearDetailPageStack { get; set; }
    string CompanyCode { get; set; }

    PelbeNorApi.Models.Driver Driver { get; set; }
    PelbeNorApi.Models.Person Admin { get; set; }
    PelbeNorApi.Models.Vehicle SelectedVehicle { get; set; }
}
