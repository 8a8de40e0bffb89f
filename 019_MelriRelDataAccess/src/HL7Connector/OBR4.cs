// The OBR-4 values of an HL7 file, offered as text-lab conditions while the file is reconciled.
using System;
using System.IO;
using System.Linq;
using HL7Lib.Base;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataAccess.HL7
{
    public static class OBR4
    {
        // Adds one condition per distinct OBR-4-1 of the file that the file has no condition for yet.
        public static void CreateErrorReconTextLabConditions(HL7Connection connection, string file, Guid fileID)
        {
            if (connection == null || string.IsNullOrWhiteSpace(file) || !File.Exists(file))
                return;

            var message = new HL7Message(HL7Message.GetMessage(file));
            var values = message.GetSegments("OBR")
                .Select(x => x.GetByID("OBR-4-1")?.Value?.Trim())
                .Where(x => !string.IsNullOrEmpty(x))
                .Distinct(StringComparer.OrdinalIgnoreCase).ToList();

            foreach (var value in values)
            {
                if (connection.TextLabConditions.Any(x => x.FileID == fileID && string.Equals(x.Value, value, StringComparison.OrdinalIgnoreCase)))
                    continue;
                new HL7ConnectionTextLabCondition { Value = value, FileID = fileID }.Connection = connection;
            }
        }
    }
}
