/*
 * Holds a client account's username and a string-keyed role map; the constructor starts these and
 * the inherited uid as empty but non-null.
 */
using obneto.game.model;
using System.Collections.Generic;


namespace obneto.game
{
    public class  ClientProfile:AsObject
    {
            public ClientProfile()
        {
            uid = string.Empty;
            username = string.Empty;
            roleMap = new Dictionary<string, object>();
        }
        public string username { get; set;}
        public Dictionary<string,object> roleMap { get; set;}
    }
}
