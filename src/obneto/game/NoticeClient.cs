/*
 * Pairs a notice with its user id and a read flag.
 */
using obneto.game.model;
using msgmodel;


namespace obneto.game
{
    public class NoticeClient
    {
        public long uid;
        public Notice notice;
        public bool hasRead;
    }
}
