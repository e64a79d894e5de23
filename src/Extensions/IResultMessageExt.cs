/*
 * Joins a sequence of result messages into one multi-line text: a lead phrase, a fixed header
 * line, then each message passed through StringHelper.Chop with the newline and followed by one
 * newline.
 */
using FilePageNavigator.Operations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AK.Utility;

namespace FilePageNavigator.Extensions
{
    static class IResultMessageExt
    {
        public static string GetResultMessage(this IEnumerable<IResultMessage> allErrors)
        {
            // Supplies the default lead phrase, so callers that have no context of their own get
            // the same wording as the two-argument overload.
            return GetResultMessage(allErrors, "При выполнении команд");
        }
        public static string GetResultMessage(this IEnumerable<IResultMessage> allErrors, string firstMsg)
        {
            // The capacity hint is only the message count. An empty sequence still yields the lead
            // phrase and the header line.
            StringBuilder sb = new StringBuilder(firstMsg + " ", allErrors.Count());
            sb.Append("возникли следующие ошибки:" + Environment.NewLine);
            foreach (var error in allErrors)
            {
                sb.Append(StringHelper.Chop(error.GeMessage(), Environment.NewLine));
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }
    }
}
