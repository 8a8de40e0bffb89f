/*
 * Turns a health concern's free-text value into a coded health status by searching the lowercased
 * text for keywords. It copies the concern's date and builds the status id from its idInt.
 */
using System;
using BelneTor.CCDA;

namespace MelriRel.DataExchange.CCDADataExchanger
{
    public static class HealthConcernExtensions
    {
        public static HealthStatus GetHealthStatus(this HealthConcern healthConcern)
        {
            HealthStatus healthStatus = new HealthStatus();
            healthStatus.id = "HealthStatus_" + healthConcern.idInt.ToString();
            // Branches are tried in order and the first keyword found wins. "chronically ill" hits
            // "chronic" before "ill", and "severely ill" reaches the "ill" branch before any
            // "severely" test. The value must be non-null, because ToLower is called on it.
            if (healthConcern.value.ToLower().Contains("chronic"))
            {
                healthStatus.value = "Chronically ill";
                healthStatus.code = "161901003";
            }
            else if (healthConcern.value.ToLower().Contains("alive"))
            {
                healthStatus.value = "Alive and well";
                healthStatus.code = "81323004";
            }
            else if (healthConcern.value.ToLower().Contains("remission"))
            {
                healthStatus.value = "In remission";
                healthStatus.code = "313386006";
            }
            else if (healthConcern.value.ToLower().Contains("ill"))
            {
                healthStatus.value = "Severely ill";
                healthStatus.code = "271593001";
            }
            else if (healthConcern.value.ToLower().Contains("disabled") && !healthConcern.value.ToLower().Contains("severely"))
            {
                healthStatus.value = "Disabled";
                healthStatus.code = "21134002";
            }
            else if (healthConcern.value.ToLower().Contains("severely"))
            {
                healthStatus.value = "Severely disabled";
                healthStatus.code = "161045001";
            }
            else if (healthConcern.value.ToLower().Contains("deceased"))
            {
                healthStatus.value = "Deceased";
                healthStatus.code = "419099009";
            }
            else if (healthConcern.value.ToLower().Contains("poor"))
            {
                healthStatus.value = "General health poor";
                healthStatus.code = "135818000";
            }
            else if (healthConcern.value.ToLower().Contains("good"))
            {
                healthStatus.value = "General health good";
                healthStatus.code = "135815002";
            }
            // When no keyword matches, value and code stay unset but id and date are still filled.
            healthStatus.date = healthConcern.date;
            return healthStatus;
        }
    }
}
