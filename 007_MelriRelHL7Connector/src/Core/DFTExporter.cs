/*
 * Builds a DFT message for one superbill and writes it as a .hl7 file into the configured
 * superbill HL7 directory. The constructor creates one data context, and every lookup and segment
 * builder in the instance shares it. ExportMsg starts from the MSH header and a DFT envelope. Five
 * builders then fill PID, PV1, FT1, DG1 and GT1 in turn on the same message object.
 */
using HL7Lib.Base;
using System;
using System.IO;
using System.Text;
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.DFTBuilder;
using MelriRel.BussinessManager.HL7;
using MelriRel.BussinessManager.Tools;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.UICommon;

namespace MelriRel.HL7Connector.Core
{
    public class DFTExporter
    {
        protected readonly IDataContextWrapper _dc;
        public DFTExporter()
        {
            _dc = L.Get<IDataContextWrapperFactory>().Create(false);
        }
        public void CreateFile(int superMainID)
        {
            var path = BelneTorSettingMgr.GetSuperBillHL7Directory(_dc);
            SuperBillMain superMain = SuperBillMgr.GetSingle(_dc, superMainID);
            // When no directory is configured, nothing is built or written, although the superbill
            // has already been loaded.
            if (!StringHelper.IsBlank(path))
            {
                string msg = ExportMsg(superMain).GetMessage();
                File.WriteAllText(Path.Combine(path, GetFileName(superMain)), msg);
            }
        }

        /// <summary>
        /// Joins a local timestamp to the second, the patient code stripped of illegal file-name
        /// characters, and the superbill ID. As a result, files for the same superbill differ only
        /// by their timestamp.
        /// </summary>
        private string GetFileName(SuperBillMain entity)
        {
            var sb = new StringBuilder();
            sb.Append(DateTime.Now.ToString("yyyyMMddHHmmss"));
            sb.Append("_");
            sb.Append(StringHelper.RemoveIllegFileNameChars(entity.Patient.Code));
            sb.Append("_");
            sb.Append(entity.ID);
            sb.Append(".hl7");
            return sb.ToString();
        }
        public virtual HL7Message ExportMsg(SuperBillMain entity)
        {
            var sb = new StringBuilder();
            sb.Append(DFTExporterUtil.CreateMSH(_dc, entity.ID));
            sb.Append(System.Environment.NewLine);
            sb.Append(DFTExporterUtil.CreateDFTENV());
            var msg = new HL7Message(sb.ToString());

            new DFTPIDBuilder(_dc, msg, entity).PopulateSegment();
            new DFTPV1Builder(_dc, msg, entity).PopulateSegment();
            new DFTFT1Builder(_dc, msg, entity).PopulateSegment();
            new DFTDG1Builder(_dc, msg, entity).PopulateSegment();
            new DFTGT1Builder(_dc, msg, entity).PopulateSegment();
            return msg;
        }

    }
}
