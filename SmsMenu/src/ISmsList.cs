/*
 * Contract for an SMS message list: the selected message and its change event, refreshing,
 * deleting, a date-range query and showing all messages on a map.
 */
using System;
using System.Collections.Generic;

namespace SMSMenu
{
    public interface ISmsList
    {
        bool PhoneMessagesShowing { get; }
        GH1x00Configurator.GSM.SmsMessage SelectedMessage { get; }
        event EventHandler SelectedMessageChanged;
        bool RefreshMessages();
        void DeleteMessages();
        List<GH1x00Configurator.GSM.SmsMessage> GetMessages(DateTime fromDate, DateTime toDate);
        void ShowAllOnMap();
    }
}
