/*
 * Holds an item id and an item count, with no behaviour of its own.
 */
namespace Zenterix.RoomExtra.ExpressLottery
{
    class SendModel
    {
        public int iItemId { get; set; }
        public int iItemCount { get; set; }
    }
}
