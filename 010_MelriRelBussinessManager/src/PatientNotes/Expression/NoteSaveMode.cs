/*
 * Enumerates four note save modes, whose names pair saving with an optional sign or cosign step
 * and with deleting or holding color text.
 */
namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    using DevExpress.XtraRichEdit;


    using Newtonsoft.Json;

    using MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors;
    using MelriRel.DataAccess;
    using MelriRel.DataAccess.Entities;

    public enum NoteSaveMode
    {
        #region SignSaveThenDeleteColorText

        /// <summary>
        /// First member, so it is value 0 and the enum's default.
        /// </summary>
        SignSaveThenDeleteColorText,

        #endregion

        #region SaveThenHoldColorText

        SaveThenHoldColorText,

        #endregion

        #region SaveCosignThenDeleteColorText

        SaveCosignThenDeleteColorText,

        #endregion

        #region SaveThenDeleteColorText

        SaveThenDeleteColorText

        #endregion

    }
}
