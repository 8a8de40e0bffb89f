/*
 * Contract for Updox messaging: sending a message to recipients with an optional returned ID,
 * fetching messages since a date, marking a message by ID, checking setup and validating a direct
 * address.
 */
using System;
using System.Collections.Generic;

using MelriRel.DataControls.GeneralModuleHelpers;

using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Modules.MessageManagement;

namespace MelriRel.DataExchange.UpdoxDataExchanger
{
    public interface IUpdoxExchangeHelper
    {
        long? SendUpdoxMessage(IList<Recipient> recipients, Message message);
        List<UpdoxSimpleMessage> UserFetchMessage(DateTime? dateSince);
        bool IsSettingSetup { get; }

        void MarkMessage(long messageID);

        bool IsDirectAddressValidate(UpdoxMessageAction updoxMessage, string directName, string directEmail);
    }
}
