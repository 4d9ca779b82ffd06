using System;
using System.Collections.Generic;
using System.Linq;

namespace TaldaVan.BusinessObjects
{
    public enum FaxMessageSortColumns
    {
        /// <summary>The message's subject.</summary>
        MessageName
    }

    public static class FaxMessageSorter
    {
        /// <summary>
        /// Returns a new list in ascending order of the column, ignoring case; equal keys keep their order.
        /// </summary>
        public static List<FaxMessage> Sort(List<FaxMessage> messages, FaxMessageSortColumns column)
        {
            return messages.OrderBy(message => message.Subject ?? string.Empty, StringComparer.OrdinalIgnoreCase).ToList();
        }
    }
}
