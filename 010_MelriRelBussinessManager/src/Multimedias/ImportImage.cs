// An image file chosen for import into a patient's multimedia.
namespace MelriRel.BussinessManager.Multimedias
{
    public class ImportImage
    {
        public string FileFullPathName { get; set; }

        public string Name { get; set; }

        public int? CategoryID { get; set; }

        public int PatientID { get; set; }
    }
}
