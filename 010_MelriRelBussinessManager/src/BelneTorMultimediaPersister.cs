/*
 * Wraps MultimediaPersister so callers can store patient-related files under the matching BelneTor
 * multimedia type and get back the stored Multimedia, or null when the persister returns null.
 * Methods that take no data context open their own GMDataContextWrapper, and the rest save through
 * the caller's context.
 */
using System;
using MelriRel.BussinessManager.Multimedias;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using WinApp.GeneralModules.Modules.MultimediaManagement;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using GMEnums=WinApp.GeneralModules.DataAccess.Enums;
using BelneTorEnums = MelriRel.DataAccess.Enums;

namespace MelriRel.BussinessManager
{
    public static class BelneTorMultimediaPersister
    {
        /// <summary>
        /// Decodes the base64 PDF text into bytes and saves them under the lab result's PDF file
        /// name. Convert.FromBase64String throws on null or malformed input before anything is
        /// saved.
        /// </summary>
        public static Multimedia SavePatientLabResultHL7File(IDataContextWrapper dc, VirtualPatientLabResult labResult, string pdfContent)
        {
            return MultimediaPersister.Save(dc, Convert.FromBase64String(pdfContent), labResult.GetPDFFileName(), BelneTorEnums.BelneTorMultimediaType.PatientLabResult.ID, null,
                           labResult.ID, null, labResult.HL7FileDisplayName, true)?.Multimedia;
        }

        public static Multimedia SavePatientMultimedia(string localPath, int? categoryID, int patientID)
        {
            var dc = new GMDataContextWrapper(new GMDataContext(true));
            return MultimediaPersister.Instance.Save(dc, localPath, BelneTorEnums.BelneTorMultimediaType.Patient.ID, categoryID, patientID, null, "", true)?.Multimedia;
        }

        /// <summary>
        /// Makes the same call as SavePatientMultimedia, but with a caller-given display name, and
        /// it discards the result.
        /// </summary>
        public static void SavePatientUpdoxAttachment(string localPath, int? categoryID, int patientID, string showName)
        {
            var dc = new GMDataContextWrapper(new GMDataContext(true));
            MultimediaPersister.Instance.Save(dc, localPath, BelneTorEnums.BelneTorMultimediaType.Patient.ID, categoryID, patientID, null, showName, true);
        }

        public static Multimedia SavePatientPhoto(IDataContextWrapper dc, string localPath, Patient patient)
        {
            // Passes the patient's current PhotoMediaID in the slot where the other patient saves
            // pass null.
            return MultimediaPersister.Instance.Save(dc, localPath, BelneTorEnums.BelneTorMultimediaType.PatientPhoto.ID, null, patient.ID, patient.PhotoMediaID, "", true)?.Multimedia;
        }

        /// <summary>
        /// The insurance contract's ID takes the slot that the patient ID fills in the other calls,
        /// and -1 goes where the others pass null or the photo ID.
        /// </summary>
        public static Multimedia SavePatientInsuranceFile(IDataContextWrapper dc, string localPath, InsuranceContract entity)
        {
            return MultimediaPersister.Instance.Save(dc, localPath, BelneTorEnums.BelneTorMultimediaType.PatientInsuranceFile.ID, null, entity.ID, -1, "", true)?.Multimedia;
        }
      
        public static void SaveImportedImage(ImportImage import)
        {
            var dc = new GMDataContextWrapper(new GMDataContext(true));
            MultimediaPersister.Instance.Save(dc, import.FileFullPathName, BelneTorEnums.BelneTorMultimediaType.Patient.ID, import.CategoryID, import.PatientID, null,
                import.Name, true);
        }
    }
}
