/*
 * Size of the module's SD card as it reports it.
 */
namespace Belsator.Utilities
{
    public class CardSize
    {
        public CardSize(ulong total, ulong free)
        {
            Total = total;
            Free = free;
        }

        public ulong Free { get; }
        public ulong Total { get; }
    }
}
