// An address whose city can be stored in dbo.City.
namespace MelriRel.DataAccess.Interfaces
{
    public interface IAddress
    {
        string CityName { get; }
        int? StateID { get; }
        string ZipCode { get; }
        string ZipCodeExt { get; }
    }
}
