/*
 * Request base holding longitude, latitude and horizontalAccuracy as doubles and a long timestamp,
 * all zero after construction. RFriendApplyList, RFriendNearby and RFriendSearch extend it.
 */
namespace obneto.game
{
    public class RFriendFindBasic : AbstractRequest
    {
        #region FIELD
        public RFriendFindBasic()
        {
                longitude = default(double);
                latitude = default(double);
                horizontalAccuracy = default(double);
                timestamp = default(long);
        }
        public double longitude { get; set; }
        public double latitude { get; set; }
        public double horizontalAccuracy { get; set; }
        public long timestamp { get; set; }
        #endregion
    }
}
