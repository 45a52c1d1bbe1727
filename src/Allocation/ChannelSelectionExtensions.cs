/*
 * Maps each ChannelSelection value to its label text from the string table, for use inside channel
 * commands. Any other value, such as (ChannelSelection)2, throws.
 */
using System;
using App.Strings;
using Instruments;

namespace Allocation
{
    public static class ChannelSelectionExtensions
    {
        public static string ToLabel(this SerialInstrument.ChannelSelection selection)
        {
            switch (selection)
            {
                case SerialInstrument.ChannelSelection.Primary:
                    return StringTable.PrimaryChannelLabel();
                case SerialInstrument.ChannelSelection.Secondary:
                    return StringTable.SecondaryChannelLabel();
                default:
                    throw new Exception(StringTable.UnknownChannelMessage());
            }
        }
    }
}
