// MelriRel's kinds of multimedia rows, beside the general kinds of 015's MultimediaType.
using WinApp.GeneralModules.DataAccess;

namespace MelriRel.DataAccess.Enums
{
    /// <summary>
    /// Adds MelriRel's kinds as static instances numbered 101 to 105.
    /// </summary>
    public class BelneTorMultimediaType : MultimediaType
    {
        public static readonly BelneTorMultimediaType Patient = new BelneTorMultimediaType(101, "Patient");
        public static readonly BelneTorMultimediaType PatientPhoto = new BelneTorMultimediaType(102, "Patient Photo");
        public static readonly BelneTorMultimediaType PatientLabResult = new BelneTorMultimediaType(103, "Patient Lab Result");
        public static readonly BelneTorMultimediaType PatientTextLabResult = new BelneTorMultimediaType(104, "Patient Text Lab Result");
        public static readonly BelneTorMultimediaType PatientInsuranceFile = new BelneTorMultimediaType(105, "Patient Insurance File");

        /// <summary>
        /// Protected, so new kinds come only from this class or a subclass; the base MultimediaType
        /// receives the ID and name.
        /// </summary>
        protected BelneTorMultimediaType(int id, string name)
            : base(id, name)
        {
        }
    }
}
